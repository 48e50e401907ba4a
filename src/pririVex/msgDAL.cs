/*
 * Reads and writes the msg_t table through DbHelper. make inserts with positional OleDb
 * parameters. The reads, the deletes and the plain page query embed the integer id directly, while
 * searchPaged embeds the key after escapeSql doubles its quotes. paged and searchPaged load the
 * whole result into a DataView and wrap it in a PagedDataSource, which renmevanData.paged binds
 * and reads PageCount from.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using renmevanModel;
using miriNor;

namespace pririVex
{
    //短消息数据操作类
    public sealed class msgDAL
    {
        //转义SQL字符串中的单引号
        private static string escapeSql(string _value)
        {
            // Doubles each single quote so the key stays inside its string literal, e.g. it's
            // becomes it''s; null turns into an empty string.
            return _value == null ? string.Empty : _value.Replace("'", "''");
        }

        //发送消息
        public static bool make(renmevanModel.Message _msg)
        {
            OleDbParameter[] par = {
				                new OleDbParameter("@title",System.Data.OleDb.OleDbType.VarWChar),
				                new OleDbParameter("@content",System.Data.OleDb.OleDbType.VarWChar),
                                new OleDbParameter("@tele",System.Data.OleDb.OleDbType.Char),
                                new OleDbParameter("@date",System.Data.OleDb.OleDbType.Date),
                                new OleDbParameter("@email",System.Data.OleDb.OleDbType.Char),
                                new OleDbParameter("@qq",System.Data.OleDb.OleDbType.Char),
                                new OleDbParameter("@user",System.Data.OleDb.OleDbType.VarWChar),
                                new OleDbParameter("@type",System.Data.OleDb.OleDbType.VarWChar)
                                           };
            // OleDb binds parameters by position, not by name, so these values and the column list
            // below must stay in the order of the par array. m_tel takes Telephone and m_qq takes
            // QqNumber.
            par[0].Value = _msg.m_title;
            par[1].Value = _msg.m_content;
            par[2].Value = _msg.Telephone;
            par[3].Value = _msg.m_date;
            par[4].Value = _msg.m_email;
            par[5].Value = _msg.QqNumber;
            par[6].Value = _msg.m_user;
            par[7].Value = _msg.m_type;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into msg_t(m_title,m_content,m_tel,m_date,m_email,m_qq,m_user,m_type) ");
            strSql.Append("values(@title,@content,@tele,@date,@email,@qq,@user,@type)");

            DbHelper.ESNonQueryWithParams(strSql.ToString(), par);

            return true;
        }

        //根据m_id得到短信内容
        public static renmevanModel.Message getbyId(int _m_id)
        {
            // The id is an int, so concatenating it cannot change the shape of the SQL text.
            string strSql = "select * from msg_t where m_id=" + _m_id;
            OleDbDataReader Reader = DbHelper.ESReader(strSql);
            using (Reader)
            {
                // No row has this id: there is no message.
                if (!Reader.Read())
                    return null;
                renmevanModel.Message _msgModel = new renmevanModel.Message();
                // Every column is read as text via ToString; only m_id is converted back to an
                // int.
                _msgModel.m_content = Reader["m_content"].ToString();
                _msgModel.m_email = Reader["m_email"].ToString();
                _msgModel.QqNumber = Reader["m_qq"].ToString();
                _msgModel.Telephone = Reader["m_tel"].ToString();
                _msgModel.Id = Convert.ToInt32(Reader["m_id"].ToString());
                _msgModel.m_date = Reader["m_date"].ToString();
                _msgModel.m_title = Reader["m_title"].ToString();
                _msgModel.m_user = Reader["m_user"].ToString();
                _msgModel.m_type = Reader["m_type"].ToString();
                return _msgModel;
            }
        }

        //根据m_id得到短信内容数据集
        public static DataSet getbyIdToDs(int _m_id)
        {
            string strSql = "select * from msg_t where m_id=" + _m_id;

            return DbHelper.ESDs(strSql);
        }

        //根据m_id删除短信内容
        public static bool deletebyId(int _m_id)
        {
            // An id with no matching row deletes nothing, and the method still returns true.
            string strSql = "delete * from msg_t where m_id=" + _m_id;
            DbHelper.ESNonQurey(strSql);
            return true;
        }

        //清空所有短信内容
        public static bool delete()
        {
            // There is no filter: every row in msg_t is removed.
            string strSql = "delete * from msg_t";
            DbHelper.ESNonQurey(strSql);
            return true;
        }

        //短信内容分页方法
        public static PagedDataSource paged(int _pageSize, int _currentPage)
        {
            PagedDataSource pdsT = new PagedDataSource();
            // Sorted by m_id descending, so page 1 holds the highest ids. The full table is read
            // before paging picks one page.
            pdsT.DataSource = DbHelper.ESDsTable("select * from msg_t order by m_id desc", "msg_t").Tables["msg_t"].DefaultView;
            pdsT.AllowPaging = true;
            pdsT.PageSize = _pageSize;
            // Converts the 1-based page to the 0-based index PagedDataSource uses: page 3 with
            // size 10 gives index 2, which is rows 20 to 29.
            pdsT.CurrentPageIndex = _currentPage - 1;
            return pdsT;
        }

        //根据关键字搜索短信内容分页
        public static PagedDataSource searchPaged(string _key, int _pageSize, int _currentPage)
        {
            _key = escapeSql(_key);
            // The same escaped key is tested against every column, joined with OR. A null or empty
            // key yields the pattern '%%' on each column.
            string strSql = "select * from msg_t where m_id like '%" + _key + "%'"
                            + "or m_title like '%" + _key + "%'"
                            + "or m_content like '%" + _key + "%'"
                            + "or m_tel like '%" + _key + "%'"
                            + "or m_date like '%" + _key + "%'"
                            + "or m_email like '%" + _key + "%'"
                            + "or m_qq like '%" + _key + "%'"
                            + "or m_user like '%" + _key + "%'"
                            + "or m_type like '%" + _key + "%' order by m_id desc";

            PagedDataSource pdsT = new PagedDataSource();
            pdsT.DataSource = DbHelper.ESDsTable(strSql, "msg_t").Tables["msg_t"].DefaultView;
            pdsT.AllowPaging = true;
            pdsT.PageSize = _pageSize;
            pdsT.CurrentPageIndex = _currentPage - 1;
            return pdsT;
        }
    }
}
