/*
 * Data access for the log_t table: adding an entry, deleting all entries or one admin's, and
 * listing entries newest first for paging. Every call goes through DbHelper. The listings load the
 * whole matching table and let PagedDataSource pick the page in memory.
 */
using System.Data;
using System.Data.OleDb;
using miriNor;
using System.Web.UI.WebControls;

namespace pririVex
{
    public sealed class logDAL
    {
        #region 基本操作

        /// <summary>
        /// 插入操作
        /// </summary>
        /// <param name="_log"></param>
        /// <returns></returns>
        public static bool make(renmevanModel.log _log)
        {
            //准备执行的字符串
            string _sql = "insert into log_t(l_admin,l_time,l_ip,l_done) values(?,?,?,?)";

            // Parameters are bound by position to the four ? markers, so this order must match the
            // column list. Null strings are stored as empty text, and l_time is stored as its
            // ToString text.
            IDataParameter[] _params =
            {
                new OleDbParameter("@l_admin", _log.l_admin ?? string.Empty),
                new OleDbParameter("@l_time", _log.l_time.ToString()),
                new OleDbParameter("@l_ip", _log.l_ip ?? string.Empty),
                new OleDbParameter("@l_done", _log.l_done ?? string.Empty)
            };

            //执行插入
            DbHelper.ESNonQueryWithParams(_sql, _params);

            //返回真
            return true;
        }

        /// <summary>
        /// 删除全部日志
        /// </summary>
        public static bool delete()
        {
            // Access/Jet SQL accepts "delete * from". The method returns true in every case that
            // completes; failures arrive as exceptions.
            DbHelper.ESNonQurey("delete * from log_t");
            return true;
        }


        /// <summary>
        /// 按管理员删除操作记录
        /// </summary>
        public static bool deletebyAdmin(string _l_admin)
        {
            // A null admin name becomes empty text, so it deletes only rows whose l_admin is
            // empty.
            IDataParameter[] _params = { new OleDbParameter("@l_admin", _l_admin ?? string.Empty) };
            DbHelper.ESNonQueryWithParams("delete * from log_t where l_admin=?", _params);
            return true;
        }

        #endregion

        #region 附加操作

        /// <summary>
        /// 获取日志分页数据源
        /// </summary>
        /// <param name="_pageSize">每页显示数</param>
        /// <param name="_currentPage">当前页数</param>
        /// <returns>PagedDataSource分页数据源</returns>
        public static PagedDataSource paged(int _pageSize, int _currentPage)
        {
            //初始化需要返回的数据集
            PagedDataSource _data = new PagedDataSource();


            //获取所有信息到表里面
            DataTable _logInfoDT = DbHelper.ESDsTable("select * from log_t order by l_id desc", "log_t").Tables["log_t"];

            //往数据集里面压数据(倒序order by l_id desc)
            _data.DataSource = _logInfoDT.DefaultView;

            //设置分页
            _data.AllowPaging = true;

            //一页显示几条
            _data.PageSize = _pageSize;

            //当前第几页
            _data.CurrentPageIndex = _currentPage - 1;

            //返回分页数据源
            return _data;
        }

        /// <summary>
        /// 搜索日志记录
        /// </summary>
        /// <param name="_key"></param>
        public static PagedDataSource searchPaged(string _key, int _pageSize, int _currentPage)
        {
            // Single quotes are doubled so the key can sit inside the quoted literals, for example
            // O'Brien becomes O''Brien.
            string safeKey = (_key ?? string.Empty).Replace("'", "''");

            //准备SQL语句
            string _sql = "select * from log_t where l_id like '%" + safeKey + "%'or l_admin like '%" + safeKey + "%'or l_time like '%" + safeKey + "%'or l_ip like '%" + safeKey + "%'or l_done like '%" + safeKey + "%' order by l_id desc";

            //初始化需要返回的数据集
            PagedDataSource _data = new PagedDataSource();

            //获取所有信息到表里面
            DataTable _logInfoDT = DbHelper.ESDsTable(_sql, "log_t").Tables["log_t"];

            //往数据集里面压数据(倒序order by l_id desc)
            _data.DataSource = _logInfoDT.DefaultView;

            //设置分页
            _data.AllowPaging = true;

            //一页显示几条
            _data.PageSize = _pageSize;

            //当前第几页
            _data.CurrentPageIndex = _currentPage - 1;

            //返回分页数据源
            return _data;
        }

        #endregion

    }
}
