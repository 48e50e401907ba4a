/*
 * Reads and writes the news_t table through DbHelper. The keyword lookups build LIKE filters from
 * an escaped key, and the id-based calls embed the integer id. updateNewsByID binds positional
 * OleDb parameters, while makeNews builds a literal insert from escaped strings. Both
 * addNewsReaderByID and updateNewsByID write n_reader. The paged methods return a PagedDataSource
 * for renmevanData.paged to bind.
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
    public sealed class newsDAL
    {
        //转义SQL字符串中的单引号
        private static string escapeSql(string _value)
        {
            // Null becomes an empty string and each single quote is doubled, e.g. it's becomes
            // it''s, so the value cannot end its literal early.
            return _value == null ? string.Empty : _value.Replace("'", "''");
        }

        //增加浏览数
        public static bool addNewsReaderByID(int _n_id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update news_t set ");
            // The increment runs inside one UPDATE, so the database raises the count without this
            // code reading it first; an unknown id updates no row.
            strSql.Append("n_reader=n_reader+1 ");
            strSql.Append("where n_id=" + _n_id);

            DbHelper.ESNonQurey(strSql.ToString());
            return true;
        }

        //根据关键词得到新闻列表数据集
        public static DataSet getNewsByKeyToDs(string _key)
        {
            _key = escapeSql(_key);
            // This WHERE clause must match the one in getNewsByKeyCount so that the count equals
            // the number of rows returned here. searchPaged also tests n_time, so it can return
            // more rows.
            string strSql = "select * from news_t where n_title like '%"
                            + _key
                            + "%'or n_content like '%"
                            + _key
                            + "%'or n_key like '%"
                            + _key
                            + "%'or n_author like '%"
                            + _key
                            + "%' or n_description like '%"
                            + _key
                            + "%'";

            return DbHelper.ESDs(strSql);
        }

        //根据关键词取得检索记录条数
        public static int getNewsByKeyCount(string _key)
        {
            _key = escapeSql(_key);
            string strSql = "select count(*) from news_t where n_title like '%"
                            + _key
                            + "%'or n_content like '%"
                            + _key
                            + "%'or n_key like '%"
                            + _key
                            + "%'or n_author like '%"
                            + _key
                            + "%' or n_description like '%"
                            + _key
                            + "%'";

            // Counts rows over the same five columns as getNewsByKeyToDs.
            return DbHelper.ESScalar(strSql);
        }

        //根据n_id得到新闻
        public static News getNewsByIDToNews(int _n_id)
        {
            string strSql = "select * from news_t where n_id=" + _n_id;

            OleDbDataReader Reader = DbHelper.ESReader(strSql);

            using (Reader)
            {

                // A missing id yields no news.
                if (!Reader.Read())
                    return null;
                News _NewsModel = new News();
                _NewsModel.n_author = Reader["n_author"].ToString();
                _NewsModel.n_content = Reader["n_content"].ToString();
                // int.Parse needs n_id and n_reader to hold digits; an empty column value gives an
                // empty string and a FormatException.
                _NewsModel.n_id = int.Parse(Reader["n_id"].ToString());
                _NewsModel.n_reader = int.Parse(Reader["n_reader"].ToString());
                _NewsModel.n_time = Reader["n_time"].ToString();
                _NewsModel.n_title = Reader["n_title"].ToString();
                _NewsModel.n_key = Reader["n_key"].ToString();
                _NewsModel.n_description = Reader["n_description"].ToString();
                return _NewsModel;
            }
        }

        //根据n_id修改新闻内容
        public static bool updateNewsByID(News _news)
        {
            OleDbParameter[] par ={
						new OleDbParameter("@title", System.Data.OleDb.OleDbType.VarWChar),
						new OleDbParameter("@content", System.Data.OleDb.OleDbType.VarWChar),
						new OleDbParameter("@time",System.Data.OleDb.OleDbType.Date),
						new OleDbParameter("@author",System.Data.OleDb.OleDbType.VarWChar),
						new OleDbParameter("@num",System.Data.OleDb.OleDbType.Integer),
                        new OleDbParameter("@key",System.Data.OleDb.OleDbType.VarWChar),
                        new OleDbParameter("@description",System.Data.OleDb.OleDbType.VarWChar)
                                  };

            // The values follow the par order, which must match the placeholder order in the SET
            // clause because OleDb binds by position.
            par[0].Value = _news.n_title;
            par[1].Value = _news.n_content;
            par[2].Value = _news.n_time;
            par[3].Value = _news.n_author;
            // n_reader is written from the model, so the caller must carry the current view count
            // or the increments made by addNewsReaderByID are replaced.
            par[4].Value = _news.n_reader;
            par[5].Value = _news.n_key;
            par[6].Value = _news.n_description;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update news_t set ");
            strSql.Append("n_title=@title,n_content=@content,n_time=@time,n_author=@author,n_reader=@num,n_key=@key,n_description=@description ");
            // n_id is the only value concatenated; as an int it needs no escaping, and an unknown
            // id updates no row.
            strSql.Append("where n_id=" + _news.n_id);
            DbHelper.ESNonQueryWithParams(strSql.ToString(), par);
            return true;
        }

        //发布新闻
        public static bool makeNews(News _news)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into news_t");
            strSql.Append("(n_title,n_content,n_time,n_author,n_reader,n_key,n_description) ");
            // Each string is escaped and quoted, while n_reader is a number and goes in unquoted.
            // For example, title it's with n_reader 0 yields values('it''s',...,0,...).
            strSql.Append("values('"
                        + escapeSql(_news.n_title) + "','"
                        + escapeSql(_news.n_content) + "','"
                        + escapeSql(_news.n_time) + "','"
                        + escapeSql(_news.n_author) + "',"
                        + _news.n_reader + ",'"
                        + escapeSql(_news.n_key) + "','"
                        + escapeSql(_news.n_description) + "')");

            DbHelper.ESNonQurey(strSql.ToString());
            return true;
        }

        //根据n_id删除新闻内容
        public static bool deleteNewsByID(int _n_id)
        {
            // An id with no matching row deletes nothing; the method returns true either way.
            string strSql = "delete * from news_t where n_id=" + _n_id;
            DbHelper.ESNonQurey(strSql);
            return true;
        }

        //清空所有新闻内容
        public static bool deleteNews()
        {
            // Removes every row in news_t, with no filter.
            string strSql = "delete * from news_t";
            DbHelper.ESNonQurey(strSql);
            return true;
        }

        //新闻分页方法
        public static PagedDataSource paged(int _pageSize, int _currentPage)
        {
            PagedDataSource pdsT = new PagedDataSource();
            // Highest ids come first; the full table is loaded before one page is picked.
            pdsT.DataSource = DbHelper.ESDsTable("select * from news_t order by n_id desc", "news_t").Tables["news_t"].DefaultView;
            pdsT.AllowPaging = true;
            pdsT.PageSize = _pageSize;
            // Turns the 1-based page into a 0-based index, e.g. page 2 with size 5 shows rows 5 to
            // 9.
            pdsT.CurrentPageIndex = _currentPage - 1;
            return pdsT;
        }

        //根据关键字搜索新闻分页
        public static PagedDataSource searchPaged(string _key, int _pageSize, int _currentPage)
        {
            _key = escapeSql(_key);
            // Adds n_time to the five columns used by the other keyword queries and sorts by n_id
            // descending; an empty key gives '%%' on every column.
            string strSql = "select * from news_t where n_title like '%"
                            + _key
                            + "%'or n_content like '%"
                            + _key
                            + "%'or n_key like '%"
                            + _key
                            + "%'or n_author like '%"
                            + _key
                            + "%' or n_description like '%"
                            + _key
                            + "%' or n_time like '%"
                            + _key
                            + "%' order by n_id desc";

            PagedDataSource pdsT = new PagedDataSource();
            pdsT.DataSource = DbHelper.ESDsTable(strSql, "news_t").Tables["news_t"].DefaultView;
            pdsT.AllowPaging = true;
            pdsT.PageSize = _pageSize;
            pdsT.CurrentPageIndex = _currentPage - 1;
            return pdsT;
        }
    }
}
