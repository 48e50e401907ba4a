/*
 * Stores and looks up text values in seo_t, keyed by s_name, using literal SQL with each value
 * passed through Escape. updatebyName only changes rows that already exist, and AddSeo always
 * inserts. A name that is not yet in the table must therefore be added with AddSeo before
 * updatebyName has any effect.
 */
using miriNor;
using renmevanModel;

using System;
using System.Text;
using System.Data.OleDb;

namespace pririVex
{
    public sealed class seoDAL
    {

        #region 通过name获得Content内容getContentbyName(_name)
        /// <summary>
        /// Returns s_content from the first row with this name, or null when none exists.
        /// </summary>
        public static string getContentbyName(string _s_name)
        {
            using (OleDbDataReader dr = DbHelper.ESReader("select * from seo_t where s_name='" + Escape(_s_name) + "'"))
            {
                if (dr.HasRows)
                {
                    dr.Read();
                    return dr["s_content"].ToString();
                }
                else
                    return null;
            }
        }

        #endregion

        #region 通过name更换content值 updatebyName(_s_name,_s_content)
        /// <summary>
        /// Returns nothing; when no row has this name, the update changes nothing.
        /// </summary>
        public static void updatebyName(string _s_name, string _s_content)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("update seo_t set ");
            sql.Append("s_content='" + Escape(_s_content) + "' ");
            sql.Append("where s_name='" + Escape(_s_name) + "'");
            DbHelper.ESNonQurey(sql.ToString());
        }
        #endregion

        #region 添加seo_t数据 AddSeo(_s_name,_s_content) bool
        /// <summary>
        /// Does not check whether the name already exists before inserting.
        /// </summary>
        public static bool AddSeo(string _s_name, string _s_content)
        {
            StringBuilder BsrtSql = new StringBuilder();
            BsrtSql.Append("insert into seo_t(s_name,s_content) ");
            BsrtSql.Append("values('" + Escape(_s_name) + "','" + Escape(_s_content) + "')");
            DbHelper.ESNonQurey(BsrtSql.ToString());
            return true;
        }
        #endregion

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal and returns null unchanged.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
