/*
 * Describes one image entry as a plain data holder: eight private fields, each exposed unchanged
 * through an i_-prefixed property. Unlike the message, news and log models, it has no Serializable
 * attribute and only the default constructor, so every value starts at its type default until set.
 */
namespace renmevanModel
{
    public class images
    {
        /// <summary>
        /// Order, height, width and ID are ints that read as zero when never set; the four string
        /// fields read as null.
        /// </summary>
        private int _i_order;
        private string _i_img;
        private string _i_alt;
        private int _i_height;
        private int _i_width;
        private int _i_id;
        private string _i_title;
        private string _i_url;

        public int i_order
        {
            get
            {
                return this._i_order;
            }
            set
            {
                this._i_order = value;
            }
        }

        public string i_img
        {
            get
            {
                return this._i_img;
            }
            set
            {
                this._i_img = value;
            }
        }

         public string i_alt
        {
            get
            {
                return this._i_alt;
            }
            set
            {
                this._i_alt = value;
            }
        }

         public string i_title
         {
             get
             {
                 return this._i_title;
             }
             set
             {
                 this._i_title = value;
             }
         }

        public int i_id
        {
            get
            {
                return this._i_id;
            }
            set
            {
                this._i_id = value;
            }
        }

        /// <summary>
        /// Height and width are stored without range checks, so zero or negative sizes pass
        /// straight through to whatever renders the image.
        /// </summary>
        public int i_height
        {
            get
            {
                return this._i_height;
            }
            set
            {
                this._i_height = value;
            }
        }

        public int i_width
        {
            get
            {
                return this._i_width;
            }
            set
            {
                this._i_width = value;
            }
        }

        public string i_url
        {
            get
            {
                return this._i_url;
            }
            set
            {
                this._i_url = value;
            }
        }
    }
}
