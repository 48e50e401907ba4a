/*
 * Plain holder for one category row. Each lc_ property reads and writes one private field with no
 * checks, and the property names mirror the lc_t columns that the page generator lists. Unset int
 * fields stay 0 and unset strings stay null.
 */
namespace renmevanModel
{
    public class Category
    {
        private int id; // 栏目id
        private string name; // 栏目名称
        private int order; // 栏目序号
        private int parent; // 栏目父栏目
        private string key; // 栏目别名
        private string desc; // 栏目补充

        /// <summary>
        /// Setting a property stores the value exactly as given; no range or uniqueness rule is
        /// applied here.
        /// </summary>
        public int lc_id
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

        public string lc_name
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

        public int lc_order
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

        /// <summary>
        /// Stored as a plain int with no link check, so it may name a category id that does not
        /// exist.
        /// </summary>
        public int lc_parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                this.parent = value;
            }
        }

        public string lc_key
        {
            get
            {
                return this.key;
            }
            set
            {
                this.key = value;
            }
        }

        public string lc_desc
        {
            get
            {
                return this.desc;
            }
            set
            {
                this.desc = value;
            }
        }
    }
}
