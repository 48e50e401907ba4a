/*
 * Reads and writes rows of link_t through DbHelper. getbyId maps one row onto a link model, and
 * updatebyId binds the model's fields as positional OleDb parameters. make, the two deletes and
 * the searches build their SQL as text, passing string values through escapeSql first. paged and
 * searchPaged load all matching rows, wrap the table's view in a PagedDataSource with the same
 * ordering, and turn a 1-based page number into its index. Binding that source and setting the
 * page buttons are left to the caller.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using renmevanModel;
using miriNor;


namespace pririVex
{
    /// <summary>
    ///linkDAL 的摘要说明
    /// </summary>
    public sealed class linkDAL
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string escapeSql(string _value)
        {
            // Doubles single quotes so a value stays within its literal; null becomes empty, which
            // matches every row in a search.
            return _value == null ? string.Empty : _value.Replace("'", "''");
        }

        /// <summary>
        /// 根据l_id得到链接信息
        /// </summary>
        public static link getbyId(int _l_id)
        {
            // The id is an int, so inlining it can add only digits to the SQL text; for example, 7
            // gives "where l_id=7".
            string strSql = "select * from link_t where l_id=" + _l_id;
            OleDbDataReader Reader = DbHelper.ESReader(strSql);
            // The using block disposes the reader on both return paths, including the early null
            // return, and when a parse below throws.
            using (Reader)
            {
                // A missing l_id yields null.
                if (!Reader.Read())
                    return null;
                link _linkModel = new link();
                _linkModel.l_name = Reader["l_name"].ToString();
                _linkModel.l_url = Reader["l_url"].ToString();
                // The column is turned into text and then parsed, so it must hold digits; a DBNull
                // becomes an empty string and makes int.Parse throw FormatException.
                _linkModel.l_id = int.Parse(Reader["l_id"].ToString());
                _linkModel.l_order = int.Parse(Reader["l_order"].ToString());
                _linkModel.l_lcid = int.Parse(Reader["l_lcid"].ToString());
                _linkModel.l_date = Reader["l_date"].ToString();
                _linkModel.l_rel = Reader["l_rel"].ToString();
                _linkModel.l_opener = Reader["l_opener"].ToString();
                _linkModel.l_title = Reader["l_title"].ToString();
                // l_audit and l_tj must hold numeric text, or Convert.ToInt32 throws.
                _linkModel.l_audit = Convert.ToInt32(Reader["l_audit"].ToString());
                _linkModel.l_tj = Convert.ToInt32(Reader["l_tj"].ToString());
                _linkModel.l_color = Reader["l_color"].ToString();
                return _linkModel;
            }
        }

        /// <summary>
        /// 根据l_id更改链接内容
        /// </summary>
        public static bool updatebyId(link _link)
        {
            // Positional OleDb binding: the order must match the placeholders in the set clause
            // exactly.
            OleDbParameter[] par =  {
				                new OleDbParameter("@l_rel",System.Data.OleDb.OleDbType.VarWChar),
			                    new OleDbParameter("@l_url",System.Data.OleDb.OleDbType.VarWChar),
				                new OleDbParameter("@date",System.Data.OleDb.OleDbType.Date),
				                new OleDbParameter("@l_name",System.Data.OleDb.OleDbType.VarWChar),
				                new OleDbParameter("@order",System.Data.OleDb.OleDbType.Integer),
				                new OleDbParameter("@l_opener",System.Data.OleDb.OleDbType.VarWChar),
				                new OleDbParameter("@l_audit",System.Data.OleDb.OleDbType.VarWChar),
				                new OleDbParameter("@lcid",System.Data.OleDb.OleDbType.Integer),
                                new OleDbParameter("@title",System.Data.OleDb.OleDbType.VarWChar),
                                new OleDbParameter("@tj",System.Data.OleDb.OleDbType.Integer),
                                new OleDbParameter("@color",System.Data.OleDb.OleDbType.VarWChar)
                                           };
            // Each index here must match the array position above it; swapping two entries writes
            // a value into the wrong column without any error.
            par[0].Value = _link.l_rel;
            par[1].Value = _link.l_url;
            // l_date is a string in the model but is sent with OleDbType.Date, so its text must be
            // convertible to a date.
            par[2].Value = _link.l_date;
            par[3].Value = _link.l_name;
            par[4].Value = _link.l_order;
            par[5].Value = _link.l_opener;
            par[6].Value = _link.l_audit;
            par[7].Value = _link.l_lcid;
            par[8].Value = _link.l_title;
            par[9].Value = _link.l_tj;
            par[10].Value = _link.l_color;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update link_t set ");
            strSql.Append("l_rel=@l_rel,l_url=@l_url,l_date=@date,l_name=@l_name,l_order=@order,l_opener=@l_opener,l_audit=@l_audit,l_lcid=@lcid,l_title=@title,l_tj=@tj,l_color=@color ");
            // The id is added to the text after every placeholder rather than passed as a
            // parameter, so the eleven positional parameters keep their order.
            strSql.Append("where l_id=" + _link.l_id);
            // The result of the call is ignored. An l_id with no row updates nothing and the
            // method still returns true.
            DbHelper.ESNonQueryWithParams(strSql.ToString(), par);
            return true;
        }

        /// <summary>
        /// 默认添加链接
        /// </summary>
        public static bool make(link _link)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into link_t");
            // The column list sets the order of the values clause below; each value must keep the
            // same position.
            strSql.Append("(l_rel,l_url,l_date,l_name,l_order,l_opener,l_audit,l_lcid,l_title,l_tj,l_color) ");
            // Numeric fields (l_order, l_audit, l_lcid, l_tj) are inlined unquoted and text fields
            // are escaped, so each column's type decides whether it gets quotes.
            strSql.Append("values('"
                        + escapeSql(_link.l_rel) + "','"
                        + escapeSql(_link.l_url) + "','"
                        + escapeSql(_link.l_date) + "','"
                        + escapeSql(_link.l_name) + "',"
                        + _link.l_order + ",'"
                        + escapeSql(_link.l_opener) + "',"
                        + _link.l_audit + ","
                        + _link.l_lcid + ",'"
                        + escapeSql(_link.l_title) + "'," + _link.l_tj + ",'" + escapeSql(_link.l_color) + "')");

            // As an example of the escaping, a name of O'Brien reaches this statement as
            // 'O''Brien', which the database stores as O'Brien.
            DbHelper.ESNonQurey(strSql.ToString());
            return true;
        }

        /// <summary>
        ///根据id删除链接
        /// </summary>
        public static bool deletebyId(int _l_id)
        {
            // Deleting an id that has no row removes nothing and still returns true.
            string strSql = "delete from link_t where l_id=" + _l_id;
            DbHelper.ESNonQurey(strSql);
            return true;
        }

        /// <summary>
        /// 删除所有链接
        /// </summary>
        public static bool delete()
        {
            // There is no where clause, so this removes every row in link_t.
            string strSql = "delete * from link_t";
            DbHelper.ESNonQurey(strSql);
            return true;
        }


        /// <summary>
        /// 链接分页方法
        /// </summary>
        public static PagedDataSource paged(int _pageSize, int _currentPage)
        {
            PagedDataSource pdsT = new PagedDataSource();
            // The newest ids come first. Because ids are unique, l_order never takes effect as a
            // tie-breaker.
            pdsT.DataSource = DbHelper.ESDsTable("select * from link_t order by l_id desc,l_order desc", "link_t").Tables["link_t"].DefaultView;
            // PageSize and CurrentPageIndex limit what the bound control sees only while
            // AllowPaging is true. renmevanData.paged also reads PageCount from this object.
            pdsT.AllowPaging = true;
            pdsT.PageSize = _pageSize;
            // For example, page 3 with a page size of 10 gives index 2, which shows rows 21 to 30
            // of the ordered view.
            pdsT.CurrentPageIndex = _currentPage - 1;
            return pdsT;
        }

        /// <summary>
        /// 根据关健字搜索分页
        /// </summary>
        public static PagedDataSource searchPaged(string _key, int _pageSize, int _currentPage)
        {
            // The key is escaped once here and then repeated in all seven like clauses, so each
            // clause gets the same doubled quotes.
            _key = escapeSql(_key);
            // l_audit and l_date are compared as text with like. l_lcid, l_tj and l_color are not
            // searched.
            string strSql = "select * from link_t where l_rel like '%"
                            + _key
                            + "%'or l_url like '%"
                            + _key
                            + "%'or l_opener like '%"
                            + _key
                            + "%'or l_name like '%"
                            + _key
                            + "%' or l_audit like '%"
                            + _key
                            + "%' or l_date like '%"
                            + _key
                            + "%' or l_title like '%"
                            + _key
                            + "%' order by l_id desc,l_order desc";

            PagedDataSource pdsT = new PagedDataSource();
            // The query has no row limit: every matching row is loaded into the DataSet, and
            // paging only selects a slice of its view.
            pdsT.DataSource = DbHelper.ESDsTable(strSql, "link_t").Tables["link_t"].DefaultView;
            pdsT.AllowPaging = true;
            pdsT.PageSize = _pageSize;
            // The same 1-based to 0-based shift as in paged, so page 1 shows the newest matching
            // links.
            pdsT.CurrentPageIndex = _currentPage - 1;
            return pdsT;
        }
    }
}
