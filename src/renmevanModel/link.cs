/*
 * Holds one link as a plain data object: twelve private fields, each read and written unchanged by
 * an l_-prefixed property. The l_lcid value refers to a link category by its ID. The rel, opener
 * and color values are raw attribute text rather than enumerated choices, so any string is
 * accepted. Only audit and tj are given explicit initial values; every string starts null and the
 * other ints start at zero.
 */
namespace renmevanModel
{
    public class link
    {
        private int id; // 友链ID值
        private string name; // 友链名称
        private string url; // 友链URL值
        private int order; // 友链序号
        /// <summary>
        /// The link date is a string, so nothing here parses or checks its format.
        /// </summary>
        private string date; // 友链时间
        private int lcid; // 目录ID
        private string rel; // rel="top"
        private string opener; // target="_blank"
        /// <summary>
        /// The explicit zero equals the int default, so a new link starts with audit 0 and tj 0
        /// unless a caller sets them.
        /// </summary>
        private int audit = 0; // 审核
        private string title; // 友链title值
        private int tj = 0; // 友链推荐
        private string color; // 友链color值

        public int l_id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public string l_name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string l_url
        {
            get
            {
                return this.url;
            }
            set
            {
                this.url = value;
            }
        }

        public string l_date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }

        /// <summary>
        /// Order is an int with no range check; equal or negative orders are stored as given.
        /// </summary>
        public int l_order
        {
            get
            {
                return this.order;
            }
            set
            {
                this.order = value;
            }
        }

        public int l_lcid
        {
            get
            {
                return this.lcid;
            }
            set
            {
                this.lcid = value;
            }
        }

        public string l_rel
        {
            get
            {
                return this.rel;
            }
            set
            {
                this.rel = value;
            }
        }

        public string l_opener
        {
            get
            {
                return this.opener;
            }
            set
            {
                this.opener = value;
            }
        }

        public int l_audit
        {
            get
            {
                return this.audit;
            }
            set
            {
                this.audit = value;
            }
        }

        public string l_title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        public int l_tj
        {
            get
            {
                return this.tj;
            }
            set
            {
                this.tj = value;
            }
        }

        public string l_color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }
    }
}
