/*
 * Reads and writes rows of the admin_t table through the static DbHelper methods. It maps rows
 * onto admin objects, or returns a raw DataSet or a PagedDataSource for list pages. Most
 * statements are built as text, with every string value first passed through Escape, while
 * AddAdmin binds OleDb parameters instead. Each reader sits in a using block, so it is disposed
 * before the method returns. The write methods return true whenever the DbHelper call returns
 * without throwing, and they never report how many rows changed.
 */
using System;
using System.Data.OleDb;
using System.Web.UI.WebControls;

using miriNor;
using renmevanModel;

namespace pririVex
{
    public sealed class adminDAL
    {
        #region 是否存在用户名 bool isExist(_name)
        /// <summary>
        /// Returns true when at least one admin_t row has exactly this name; HasRows is checked
        /// without reading any row.
        /// </summary>
        public static bool isExist(string _a_name)
        {
            using (OleDbDataReader dr = DbHelper.ESReader("select * from admin_t where a_name='" + Escape(_a_name) + "'"))
            {
                if (dr.HasRows)
                    return true;
                else
                    return false;
            }
        }
        #endregion

        #region 可本获取密码数据 getCipherbyName 
        /// <summary>
        /// Returns a_cipher from the first row with this name, or null when no row matches.
        /// </summary>
        public static string getCipherbyName(string _a_name)
        {
            using (OleDbDataReader dr = DbHelper.ESReader("select * from admin_t where a_name='" + Escape(_a_name) + "'"))
            {
                if (dr.HasRows && dr.Read())
                {
                    return dr["a_cipher"].ToString();
                }
                return null;
            }
        }
        #endregion

        #region 可本获取type数据 getTypebyName 
        /// <summary>
        /// Returns a_type from the first row with this name, or null when no row matches.
        /// </summary>
        public static string getTypebyName(string _a_name)
        {
            using (OleDbDataReader dr = DbHelper.ESReader("select * from admin_t where a_name='" + Escape(_a_name) + "'"))
            {
                if (dr.HasRows && dr.Read())
                {
                    return dr["a_type"].ToString();
                }
                return null;
            }
        }
        #endregion

        #region 通过id获得详细信息 admin getById(_a_id)

        /// <summary>
        /// Returns null when Read finds no row with this id. Unlike the name-based lookups, this
        /// one also fills Id, which is parsed from the string form of a_id.
        /// </summary>
        public static admin getById(int _a_id)
        {
            using (OleDbDataReader dr = DbHelper.ESReader("select * from admin_t where a_id="+_a_id))
            {
                if (!dr.Read())
                    return null;
                admin _admin = new admin();
                _admin.a_name = dr["a_name"].ToString();
                _admin.a_cipher = dr["a_cipher"].ToString();
                _admin.a_type = dr["a_type"].ToString();
                _admin.Id = Convert.ToInt32(dr["a_id"].ToString());
                return _admin;
            }
        }

        #endregion

        #region 通过name和密码获得详细信息 admin getbyNameAndCipher(_name,_cipher)

        /// <summary>
        /// Name and cipher must both match, and only the first matching row is used. Id keeps its
        /// default because only the three text columns are copied.
        /// </summary>
        public static admin getbyNameAndCipher(string _a_name, string _a_cipher)
        {
            using (OleDbDataReader dr = DbHelper.ESReader("select * from admin_t where a_name='" + Escape(_a_name) + "' and a_cipher='" + Escape(_a_cipher) + "'"))
            {
                if (dr.HasRows)
                {
                    dr.Read();
                    admin _admin = new admin();
                    _admin.a_name = dr["a_name"].ToString();
                    _admin.a_cipher = dr["a_cipher"].ToString();
                    _admin.a_type = dr["a_type"].ToString();
                    return _admin;
                }
                return null;
            }
        }

        #endregion

        #region 通过name更改密码 bool updateCiperbyName(_admin)
        /// <summary>
        /// Sets a_cipher on every row whose a_name equals _admin.a_name. When no row matches,
        /// nothing changes and true is still returned.
        /// </summary>
        public static bool updateCipherbyName(admin _admin)
        {
            DbHelper.ESNonQurey("update admin_t set a_cipher='" + Escape(_admin.a_cipher) + "' where a_name='" + Escape(_admin.a_name) + "'");
            return true;
        }
        #endregion

        #region 通过name、密码和type获得对象 admin getbyNameCipherandType(_a_name,_a_cipher,_a_type)
        /// <summary>
        /// All three columns must match, otherwise this returns null. As in getbyNameAndCipher, Id
        /// is not filled.
        /// </summary>
        public static admin getbyNameCipherandType(string _a_name, string _a_cipher, string _a_type)
        {
            using (OleDbDataReader dr = DbHelper.ESReader("select * from admin_t where a_name='" + Escape(_a_name) + "' and a_cipher='" + Escape(_a_cipher) + "' and a_type='" + Escape(_a_type) + "'"))
            {
                if (!dr.Read())
                    return null;
                admin _admin = new admin();
                _admin.a_name = dr["a_name"].ToString();
                _admin.a_cipher = dr["a_cipher"].ToString();
                _admin.a_type = dr["a_type"].ToString();
                return _admin;
            }
        }
        #endregion

        #region 获得管理员数据集 getToDt()

        /// <summary>
        /// The DataSet holds the whole table under the table name admin_t.
        /// </summary>
        public static System.Data.DataSet getToDt()
        {
            return DbHelper.ESDsTable("select * from admin_t", "admin_t");
        }
        #endregion

        #region 通过id删除管理员 deletebyId(_adminID)
        /// <summary>
        /// Returns true even when no row has this id.
        /// </summary>
        public static bool deletebyId(int _adminID)
        {
            DbHelper.ESNonQurey("delete from admin_t where a_id=" + _adminID);
            return true;
        }
        #endregion

        #region 通过id更新管理员 updatebyId(_admin)
        /// <summary>
        /// Overwrites name, cipher and type of the row whose a_id equals _admin.Id; the id is
        /// appended as a number and is not quoted.
        /// </summary>
        public static bool updatebyId(admin _admin)
        {
            DbHelper.ESNonQurey("update admin_t set a_name='" + Escape(_admin.a_name) + "',a_cipher='" + Escape(_admin.a_cipher) + "',a_type='" + Escape(_admin.a_type) + "' where a_id=" + _admin.Id);
            return true;
        }
        #endregion

        #region 添加管理员 bool AddAdmin(_admin)

        public static bool AddAdmin(admin _admin)
        {

            // OleDb binds parameters by position, not by name, so this array must stay in the same
            // order as @name, @cipher, @type in the VALUES list.
            OleDbParameter[] parameters = {
					new OleDbParameter("@name", OleDbType.Char),
					new OleDbParameter("@cipher", OleDbType.Char),
					new OleDbParameter("@type",OleDbType.Char)};
            parameters[0].Value = _admin.a_name;

            parameters[1].Value = _admin.a_cipher;
            parameters[2].Value = _admin.a_type;

            System.Text.StringBuilder BsrtSql = new System.Text.StringBuilder();
            BsrtSql.Append("insert into admin_t(a_name,a_cipher,a_type) ");
            BsrtSql.Append("values(@name,@cipher,@type)");
            DbHelper.ESNonQueryWithParams(BsrtSql.ToString(), parameters);
            return true;
        }
        #endregion

        #region 分页 paged(_pageSize,_currentPage)
        /// <summary>
        /// Loads the whole table, newest id first, and lets PagedDataSource cut out one page.
        /// _currentPage is one-based, so with _pageSize 10 and _currentPage 3 the index is 2 and
        /// rows 21 to 30 are shown.
        /// </summary>
        public static PagedDataSource paged(int _pageSize, int _currentPage)
        {
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = DbHelper.ESDsTable("select * from admin_t order by a_id desc", "admin_t").Tables["admin_t"].DefaultView;
            pds.AllowPaging = true;
            pds.PageSize = _pageSize;
            pds.CurrentPageIndex = _currentPage - 1;
            return pds;
        }
        #endregion

        #region 搜索分页 searchpaged(_key,_pageSize,_currentPage)
        public static PagedDataSource searchPaged(string _key, int _pageSize, int _currentPage)
        {
            // The key is matched as a substring of either a_id or a_name, so key 1 matches ids 1,
            // 10 and 21 as well as any name containing 1.
            String sql = "select * from admin_t where a_id like '%" + Escape(_key) + "%' or a_name like '%" + Escape(_key) + "%' order by a_id desc";
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = DbHelper.ESDsTable(sql, "admin_t").Tables["admin_t"].DefaultView;
            pds.AllowPaging = true;
            pds.PageSize = _pageSize;
            pds.CurrentPageIndex = _currentPage - 1;
            return pds;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so it's
        /// becomes it''s. Null is returned unchanged.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
