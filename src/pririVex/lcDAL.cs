/*
 * Manages the category rows of lc_t and maps them onto Category objects. updatebyId binds its
 * values as OleDb parameters, while AddCategory and searchPaged build literal SQL with Escape, and
 * integer fields are appended as numbers. The list methods load the whole selection into a DataSet
 * and page it in memory with PagedDataSource. Both list methods order by lc_id descending, then
 * lc_order descending.
 */
using miriNor;
using renmevanModel;

using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.UI.WebControls;
namespace pririVex
{
    public sealed class lcDAL
    {
        #region 通过id获得详细信息 getbyId(_lc_id)
        /// <summary>
        /// Returns null when no row has this id. The numeric columns are parsed from their string
        /// form, so a DBNull in lc_id, lc_order or lc_parent becomes an empty string and makes the
        /// parse throw FormatException.
        /// </summary>
        public static Category getbyId(int _lc_id)
        {
            using (OleDbDataReader dr = DbHelper.ESReader("select * from lc_t where lc_id=" + _lc_id))
            {
                if (!dr.Read())
                    return null;
                Category _lc = new Category();
                _lc.lc_id = int.Parse(dr["lc_id"].ToString());
                _lc.lc_order = int.Parse(dr["lc_order"].ToString());
                _lc.lc_parent = Convert.ToInt32(dr["lc_parent"].ToString());
                _lc.lc_name = dr["lc_name"].ToString();
                _lc.lc_key = dr["lc_key"].ToString();
                _lc.lc_desc = dr["lc_desc"].ToString();

                return _lc;
            }
        }
        #endregion

        #region 通过ID更新信息 updatebyId(_lc)
        public static bool updatebyId(Category _lc)
        {
            // OleDb binds these by position, so the order here must match the order of the
            // placeholders in the SET clause below: title, parent, order, key, description.
            OleDbParameter[] parameters = {
				new OleDbParameter("@title", OleDbType.VarWChar),
				new OleDbParameter("@parent", OleDbType.Integer),
				new OleDbParameter("@order", OleDbType.Integer),
				new OleDbParameter("@key", OleDbType.VarWChar),
				new OleDbParameter("@description", OleDbType.VarWChar)
			};
            parameters[0].Value = _lc.lc_name;
            parameters[1].Value = _lc.lc_parent;
            parameters[2].Value = _lc.lc_order;
            parameters[3].Value = _lc.lc_key;
            parameters[4].Value = _lc.lc_desc;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update lc_t set ");
            strSql.Append("lc_name=@title,lc_parent=@parent,lc_order=@order,lc_key=@key,lc_desc=@description ");
            // lc_id is appended as text after the bound values and not passed as a parameter.
            strSql.Append("where lc_id=" + _lc.lc_id);
            DbHelper.ESNonQueryWithParams(strSql.ToString(), parameters);
            return true;
        }
        #endregion

        #region 添加信息 AddCategory(_lc) bool
        /// <summary>
        /// The three string fields are escaped and quoted, while lc_parent and lc_order go into the
        /// VALUES list as bare numbers; lc_id is left to the database.
        /// </summary>
        public static bool AddCategory(Category _lc)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into lc_t");
            strSql.Append("(lc_name,lc_parent,lc_order,lc_key,lc_desc) ");
            strSql.Append("values('" + Escape(_lc.lc_name) + "'," + _lc.lc_parent + "," + _lc.lc_order + ",'" + Escape(_lc.lc_key) + "','" + Escape(_lc.lc_desc) + "')");
            DbHelper.ESNonQurey(strSql.ToString());
            return true;
        }
        #endregion

        #region 通过ID删除信息 deletebyId(_lc_id)
        /// <summary>
        /// Returns true even when no row has this id.
        /// </summary>
        public static bool deletebyId(int _lc_id)
        {
            DbHelper.ESNonQurey("delete from lc_t where lc_id=" + _lc_id);
            return true;
        }
        /// <summary>
        /// Removes every row of lc_t; no condition is applied.
        /// </summary>
        public static bool delete()
        {
            DbHelper.ESNonQurey("delete * from lc_t");
            return true;
        }
        #endregion

        #region 获得lc数据集 getDsTable(sql,tablename)
        /// <summary>
        /// Runs the caller's SQL unchanged and names the resulting DataTable tablename.
        /// </summary>
        public static DataSet getDsTable(string sql, string tablename)
        {
            return DbHelper.ESDsTable(sql, tablename);
        }
        #endregion

        #region 分页 paged(_pageSize,_currentPage)
        /// <summary>
        /// _currentPage is one-based: with page size 20, page 2 becomes CurrentPageIndex 1 and
        /// shows rows 21 to 40.
        /// </summary>
        public static PagedDataSource paged(int _pageSize, int _currentPage)
        {
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = DbHelper.ESDsTable("select * from lc_t order by lc_id desc,lc_order desc", "lc_t").Tables["lc_t"].DefaultView;
            pds.AllowPaging = true;
            pds.PageSize = _pageSize;
            pds.CurrentPageIndex = _currentPage - 1;
            return pds;
        }
        #endregion

        #region 搜索分页 searchpaged(_key,_pageSize,_currentPage)
        public static PagedDataSource searchPaged(string _key, int _pageSize, int _currentPage)
        {
            // The escaped key is matched as a substring of name, key, description and parent, and
            // a row matching any one of them is returned.
            String sql = "select * from lc_t where lc_name like '%" + Escape(_key) + "%'or lc_key like '%" + Escape(_key) + "%' or lc_desc like '%" + Escape(_key) + "%' or lc_parent like '%" + Escape(_key) + "%' order by lc_id desc,lc_order desc";
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = DbHelper.ESDsTable(sql, "lc_t").Tables["lc_t"].DefaultView;
            pds.AllowPaging = true;
            pds.PageSize = _pageSize;
            pds.CurrentPageIndex = _currentPage - 1;
            return pds;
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
