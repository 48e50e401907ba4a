/*
 * Holds one message record as a serializable data object with no logic of its own. Nine private
 * fields are each read and written unchanged through one property, and nothing is validated. The
 * date is kept as a string rather than a DateTime, so any format check has to happen where it is
 * filled.
 */
using System;

namespace renmevanModel
{
    /// <summary>
    /// Messages:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Message
    {
        /// <summary>
        /// The empty constructor leaves every string null and Id at zero, so callers must set each
        /// property they rely on.
        /// </summary>
        public Message()
        { }
        
        #region Model

        private int _m_id;
        private string _m_title;
        private string _m_content;
        private string _m_tel;
        private string _m_date;
        private string _m_email;
        private string _m_qq;
        private string _m_type;
        private string _m_user;

        /// <summary>
        /// Only Id, Telephone and QqNumber have renamed properties; the rest keep the m_ prefix of
        /// their backing fields.
        /// </summary>
        public int Id
        {
            set { _m_id = value; }
            get { return _m_id; }
        }

        public string m_title
        {
            set { _m_title = value; }
            get { return _m_title; }
        }

        public string m_content
        {
            set { _m_content = value; }
            get { return _m_content; }
        }

        public string Telephone
        {
            set { _m_tel = value; }
            get { return _m_tel; }
        }

        public string m_email
        {
            set { _m_email = value; }
            get { return _m_email; }
        }

        public string m_date
        {
            set { _m_date = value; }
            get { return _m_date; }
        }

        public string QqNumber
        {
            set { _m_qq = value; }
            get { return _m_qq; }
        }

        public string m_user
        {
            set { _m_user = value; }
            get { return _m_user; }
        }

        public string m_type
        {
            set { _m_type = value; }
            get { return _m_type; }
        }
        #endregion Model

    }
}
