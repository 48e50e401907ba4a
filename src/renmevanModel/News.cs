/*
 * Carries one news item as a serializable data object. Its eight fields are filled either one at a
 * time through the n_-prefixed properties or all at once by the full constructor. ID and reader
 * count are ints. The publish time is a plain string, so no date parsing or check happens here. No
 * property validates or transforms its value, so whatever a caller stores is what later readers
 * get back.
 */
using System;

namespace renmevanModel
{
    [Serializable]
    public class News
    {
        /// <summary>
        /// Leaves every string null and both id and reader at zero until the properties are set.
        /// </summary>
        public News()
        { }

        /// <summary>
        /// Arguments go to fields in the order of this parameter list, which takes reader before
        /// time even though the properties declare n_time before n_reader. Positional callers must
        /// follow this constructor's order, or a time string and a count will be mixed up at
        /// compile time only if the types differ.
        /// </summary>
        public News(int _id, string _title, string _content, int _reader, string _time, string _author, string _key, string _description)
        {
            this.id = _id;
            this.title = _title;
            this.content = _content;
            this.reader = _reader;
            this.time = _time;
            this.author = _author;
            this.key = _key;
            this.description = _description;
        }

        #region Privates

        private int id; // 新闻ID值
        private string title; //新闻标题
        private string content;  //新闻内容
        private int reader;//阅读数
        private string time;//发布时间
        private string author;//发布管理员
        private string key;//关键词
        private string description;//摘要

        #endregion

        #region Attributes

        public int n_id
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

        public string n_title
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

        public string n_content
        {
            get
            {
                return this.content;
            }
            set
            {
                this.content = value;
            }
        }

        public string n_time
        {
            get
            {
                return this.time;
            }
            set
            {
                this.time = value;
            }
        }

        /// <summary>
        /// The reader count has no lower or upper bound; a negative or decremented value is stored
        /// exactly as given.
        /// </summary>
        public int n_reader
        {
            get
            {
                return this.reader;
            }
            set
            {
                this.reader = value;
            }
        }

        public string n_author
        {
            get
            {
                return this.author;
            }
            set
            {
                this.author = value;
            }
        }

        public string n_key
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

        public string n_description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
        #endregion
    }
}
