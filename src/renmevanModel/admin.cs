/*
 * Serializable model of an administrator account that holds name, password text, id and role type,
 * plus two read-only role markers.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace renmevanModel
{
    /// <summary>
    ///admin 的摘要说明
    /// </summary>
    [Serializable]
    public class admin
    {
        public admin()
        {
            // Only this constructor sets the markers, to "s" and "c". An admin built with the
            // four-argument constructor returns null from at_super and at_common.
            superadmin = "s";
            commonadmin = "c";
        }

        /// <summary>
        /// Sets only the four account fields; the role markers are not assigned here.
        /// </summary>
        public admin(string name, string cipher, int id, string type)
        {
            this.name = name;
            this.cipher = cipher;
            this.id = id;
            this.type = type;
        }


        #region 字段声明
        private string name;
        private string cipher;
        private int id;
        private string type;
        private string superadmin;
        private string commonadmin;
        #endregion

        #region 属性

        //管理员账户，字符类型
        public string a_name
        {
            get { return name; }
            set { name = value; }
        }


        //管理员密码，字符类型
        public string a_cipher
        {
            get { return cipher; }
            set { cipher = value; }
        }


        //管理员ID，整型
        public int Id
        {
            get { return id; }
            set { id = value; }
        }


        //管理员类型,字符类型
        public string a_type
        {
            get { return type; }
            set { type = value; }
        }

        //高级管理员类型常量
        public string at_super
        {
            // There is no setter, so the marker can only come from the constructor.
            get { return superadmin; }
        }

        //普通管理员类型常量
        public string at_common
        {
            get { return commonadmin; }
        }
        #endregion
    }

}
