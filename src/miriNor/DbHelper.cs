/*
 * Static helpers over OLE DB, each opening its own connection from the "ConnectionString" entry,
 * running one command and releasing it before returning. The reader methods are the exception:
 * they hand the open connection to the returned reader. ES methods take SQL text and EP methods
 * take a stored procedure name, and the WithParams forms add the given parameters in array order.
 * Non-query methods return nothing, Ds methods a filled DataSet, and Scalar methods an int. Calls
 * share only the connection string.
 */
using System.Configuration;
using System.Data;
using System.Data.OleDb;

namespace miriNor
{
    /// <summary>
    /// 通用ado.net类,支持oracle,access,sqlserver
    /// </summary>
    public sealed class DbHelper
    {

        /// <summary>
        /// Read once when the class is first used. If the entry is absent, the indexer returns
        /// null, the type initializer throws, and every method of the class then fails.
        /// </summary>
        private static readonly string oledbConnStr = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;

        #region 非查询方法

        /// <summary>
        /// ESNonQurey(字符串形式非存储过程)
        /// </summary>
        /// <param name="_sql"></param>
        public static void ESNonQurey(string _sql)
        {
            // Runs _sql as plain text with no parameters, so any values must already be written
            // into the string. The affected-row count is discarded.
            OleDbConnection oleConn = null;
            OleDbCommand oleCmd = null;
            try
            {
                // Creating the objects inside the try means the finally runs whenever
                // construction, Open or execution throws. The exception still reaches the caller
                // afterwards.
                oleConn = new OleDbConnection(oledbConnStr);
                oleCmd = new OleDbCommand(_sql, oleConn);
                oleConn.Open();
                oleCmd.ExecuteNonQuery();
            }
            finally
            {
                // The null checks cover a failure that happens before a variable was assigned,
                // such as the connection constructor throwing on a bad connection string.
                if (oleConn != null)
                {
                    oleConn.Dispose();
                }

                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                }
            }
        }

        /// <summary>
        /// 字符串形式，非存储过程
        /// </summary>
        /// <param name="_sql"></param>
        /// <param name="_oledbParams"></param>
        public static void ESNonQueryWithParams(string _sql, IDataParameter[] _oledbParams)
        {
            // OLE DB binds parameters by position to the ? markers, not by name, so the array
            // order must match the order of the markers in the SQL.
            OleDbConnection oleConn = null;
            OleDbCommand oleCmd = null;
            try
            {
                oleConn = new OleDbConnection(oledbConnStr);
                oleCmd = new OleDbCommand(_sql, oleConn);
                oleCmd.CommandType = CommandType.Text;

                // A null array runs the command with no parameters. Each element is cast to
                // OleDbParameter, so a parameter of another provider throws InvalidCastException.
                if (_oledbParams != null)
                {
                    foreach (OleDbParameter parameter in _oledbParams)
                    {
                        oleCmd.Parameters.Add(parameter);
                    }
                }

                oleConn.Open();
                oleCmd.ExecuteNonQuery();
            }
            finally
            {
                if (oleConn != null)
                {
                    oleConn.Dispose();
                }

                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                }
            }
        }

        /// <summary>
        /// 存储过程实现非查询(带参数)
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="_oledbParams"></param>
        public static void EPNonQureyWithParams(string procedureName, IDataParameter[] _oledbParams)
        {
            // The procedure name goes in as command text, and CommandType.StoredProcedure makes
            // the provider call it as a procedure. Parameters are again matched by position.
            OleDbConnection oleConn = null;
            OleDbCommand oleCmd = null;

            try
            {
                oleConn = new OleDbConnection(oledbConnStr);
                oleCmd = new OleDbCommand(procedureName, oleConn);
                oleCmd.CommandType = CommandType.StoredProcedure;

                if (_oledbParams != null)
                {
                    foreach (OleDbParameter parameter in _oledbParams)
                    {
                        oleCmd.Parameters.Add(parameter);
                    }
                }

                oleConn.Open();
                oleCmd.ExecuteNonQuery();
            }
            finally
            {
                if (oleConn != null)
                {
                    oleConn.Dispose();
                }

                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                }
            }
        }

        /// <summary>
        /// 存储过程实现非查询(不带参数)
        /// </summary>
        /// <param name="procedureName"></param>
        public static void EPNonQurey(string procedureName)
        {
            // Same as the parameterised procedure call, for procedures that take no arguments.
            OleDbConnection oleConn = null;
            OleDbCommand oleCmd = null;

            try
            {
                oleConn = new OleDbConnection(oledbConnStr);
                oleCmd = new OleDbCommand(procedureName, oleConn);
                oleCmd.CommandType = CommandType.StoredProcedure;

                oleConn.Open();
                oleCmd.ExecuteNonQuery();
            }
            finally
            {
                if (oleConn != null)
                {
                    oleConn.Dispose();
                }

                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                }
            }
        }

        #endregion

        #region 读取方法

        /// <summary>
        /// ESReader(字符串形式非存储过程)
        /// </summary>
        /// <param name="_sql"></param>
        public static OleDbDataReader ESReader(string _sql)
        {
            // The connection stays open after return. CommandBehavior.CloseConnection closes it
            // when the reader is closed, so the caller must close or dispose the reader. If
            // ExecuteReader throws, the connection is disposed here and the error is rethrown.
            OleDbConnection oleConn = null;
            OleDbCommand oleCmd = null;
            OleDbDataReader oleDReader = null;

            oleConn = new OleDbConnection(oledbConnStr);
            oleCmd = new OleDbCommand(_sql, oleConn);

            oleConn.Open();
            try
            {
                oleDReader = oleCmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                oleConn.Dispose();
                throw;
            }

            return oleDReader;
        }

        /// <summary>
        /// 获取数据阅读器(使用存储过程，带参数)
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static OleDbDataReader EPReaderWithParams(string procedureName, IDataParameter[] parameters)
        {
            // Same pattern as ESReader for a stored procedure, with parameters added in array
            // order before the connection is opened.
            OleDbConnection oleConn = null;
            OleDbCommand oleCmd = null;
            OleDbDataReader oleDReader = null;

            oleConn = new OleDbConnection(oledbConnStr);
            oleCmd = new OleDbCommand(procedureName, oleConn);
            oleCmd.CommandType = CommandType.StoredProcedure;

            if (parameters != null)
            {
                foreach (OleDbParameter parameter in parameters)
                {
                    oleCmd.Parameters.Add(parameter);
                }
            }

            oleConn.Open();
            try
            {
                oleDReader = oleCmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                oleConn.Dispose();
                throw;
            }

            return oleDReader;
        }

        /// <summary>
        /// 获取数据阅读器(使用存储过程，不带参数)
        /// </summary>
        /// <param name="procedureName"></param>
        /// <returns></returns>
        public static OleDbDataReader EPReader(string procedureName)
        {
            // Same pattern as ESReader for a stored procedure without parameters. Closing the
            // returned reader also closes its connection.
            OleDbConnection oleConn = null;
            OleDbCommand oleCmd = null;
            OleDbDataReader oleDataReader = null;

            oleConn = new OleDbConnection(oledbConnStr);
            oleCmd = new OleDbCommand(procedureName, oleConn);
            oleCmd.CommandType = CommandType.StoredProcedure;

            oleConn.Open();
            try
            {
                oleDataReader = oleCmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                oleConn.Dispose();
                throw;
            }

            return oleDataReader;
        }

        #endregion

        #region 获取数据集方法

        /// <summary>
        /// 获取数据集(使用存储过程，不带参数)
        /// </summary>
        /// <param name="procedureName"></param>
        /// <returns></returns>
        public static DataSet EPDs(string procedureName)
        {
            // The connection is never opened here. Fill opens it and closes it again, and the
            // finally then disposes the connection, adapter and DataSet.
            OleDbConnection oleConn = null;
            OleDbDataAdapter oleAdapter = null;
            DataSet ds = null;

            try
            {
                oleConn = new OleDbConnection(oledbConnStr);
                oleAdapter = new OleDbDataAdapter(procedureName, oleConn);
                oleAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                ds = new DataSet();

                // Without a table name, Fill names the result tables "Table", "Table1" and so on,
                // one per result set.
                oleAdapter.Fill(ds);

                // The returned DataSet is also disposed in the finally. DataSet disposal does not
                // clear its tables or rows, so callers still read the data.
                return ds;

            }
            finally
            {
                if (oleConn != null)
                {
                    oleConn.Dispose();
                }

                if (oleAdapter != null)
                {
                    oleAdapter.Dispose();
                }

                if (ds != null)
                {
                    ds.Dispose();
                }
            }

        }

        /// <summary>
        /// 获取数据集(使用存储过程，带参数)
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static DataSet EPDsWithParams(string procedureName, IDataParameter[] parameters)
        {
            // This is EPDs with parameters. The command is built first so the parameters can be
            // attached before the adapter wraps it.
            OleDbConnection oleConn = null;
            OleDbDataAdapter oleAdapter = null;
            OleDbCommand oleCmd = null;
            DataSet ds = null;

            try
            {
                oleConn = new OleDbConnection(oledbConnStr);
                oleCmd = new OleDbCommand(procedureName, oleConn);
                oleCmd.CommandType = CommandType.StoredProcedure;

                if (parameters != null)
                {
                    foreach (OleDbParameter parameter in parameters)
                    {
                        oleCmd.Parameters.Add(parameter);
                    }
                }

                oleAdapter = new OleDbDataAdapter(oleCmd);
                ds = new DataSet();

                oleAdapter.Fill(ds);

                return ds;
            }
            finally
            {
                if (oleConn != null)
                {
                    oleConn.Dispose();
                }

                if (oleAdapter != null)
                {
                    oleAdapter.Dispose();
                }

                if (ds != null)
                {
                    ds.Dispose();
                }

                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                }
            }

        }

        /// <summary>
        /// 获取数据集(字符串形式非存储过程)
        /// </summary>
        /// <param name="_sql"></param>
        public static DataSet ESDs(string _sql)
        {
            // Unlike the other Ds methods, this returns null when Fill adds no rows, so a query
            // matching nothing gives null rather than an empty set, and callers must check for it.
            OleDbConnection oleConn = null;
            OleDbDataAdapter oleAdapter = null;
            DataSet ds = null;
            try
            {
                oleConn = new OleDbConnection(oledbConnStr);
                oleAdapter = new OleDbDataAdapter(_sql, oleConn);
                ds = new DataSet();

                // Fill returns the number of rows added across all tables; zero or fewer selects
                // the null result.
                if (oleAdapter.Fill(ds) <= 0)
                {
                    return null;
                }
                else
                {
                    return ds;
                }
            }
            finally
            {
                if (oleConn != null)
                {
                    oleConn.Dispose();
                }

                if (oleAdapter != null)
                {
                    oleAdapter.Dispose();
                }

                if (ds != null)
                {
                    ds.Dispose();
                }
            }
        }

        /// <summary>
        /// Fills a table named tableName so the caller can read it through Tables[tableName]. The
        /// set is returned even when no rows come back.
        /// </summary>
        public static DataSet EPDsTable(string procedureName, string tableName)
        {
            OleDbConnection oleConn = null;
            OleDbDataAdapter oleAdapter = null;
            DataSet ds = null;

            try
            {
                oleConn = new OleDbConnection(oledbConnStr);
                oleAdapter = new OleDbDataAdapter(procedureName, oleConn);
                oleAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                ds = new DataSet();

                oleAdapter.Fill(ds, tableName);
                return ds;
            }
            finally
            {
                if (oleConn != null)
                {
                    oleConn.Dispose();
                }

                if (oleAdapter != null)
                {
                    oleAdapter.Dispose();
                }

                if (ds != null)
                {
                    ds.Dispose();
                }
            }
        }

        /// <summary>
        /// 获取数据集(使用存储过程，带参数)
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="tableName"></param>
        /// <param name="_oledbParams"></param>
        /// <returns></returns>
        public static DataSet EPDsTableWithParams(string procedureName, string tableName, IDataParameter[] _oledbParams)
        {
            // This is EPDsTable with parameters bound by position, plus the command in the
            // finally's cleanup list.
            OleDbConnection oleConn = null;
            OleDbDataAdapter oleAdapter = null;
            OleDbCommand oleCmd = null;
            DataSet ds = null;
            try
            {
                oleConn = new OleDbConnection(oledbConnStr);
                oleCmd = new OleDbCommand(procedureName, oleConn);
                oleCmd.CommandType = CommandType.StoredProcedure;

                if (_oledbParams != null)
                {
                    foreach (OleDbParameter parameter in _oledbParams)
                    {
                        oleCmd.Parameters.Add(parameter);
                    }
                }

                oleAdapter = new OleDbDataAdapter(oleCmd);
                ds = new DataSet();

                oleAdapter.Fill(ds, tableName);
                return ds;
            }
            finally
            {
                if (oleConn != null)
                {
                    oleConn.Dispose();
                }

                if (oleAdapter != null)
                {
                    oleAdapter.Dispose();
                }

                if (ds != null)
                {
                    ds.Dispose();
                }

                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                }
            }
        }

        /// <summary>
        /// 获取数据集(字符串形式非存储过程)
        /// </summary>
        /// <param name="_sql"></param>
        /// <param name="tableName"></param>
        public static DataSet ESDsTable(string _sql, string tableName)
        {
            // Text-query form used by the page generator and the log listings. It always returns
            // the DataSet, never null, even when nothing matches.
            OleDbConnection oleConn = null;
            OleDbDataAdapter oleAdapter = null;
            OleDbCommand oleCmd = null;
            DataSet ds = null;
            try
            {
                oleConn = new OleDbConnection(oledbConnStr);
                oleCmd = new OleDbCommand(_sql, oleConn);
                oleCmd.CommandType = CommandType.Text;

                oleAdapter = new OleDbDataAdapter(oleCmd);
                ds = new DataSet();

                oleAdapter.Fill(ds, tableName);
                return ds;
            }
            finally
            {
                if (oleConn != null)
                {
                    oleConn.Dispose();
                }

                if (oleAdapter != null)
                {
                    oleAdapter.Dispose();
                }

                if (ds != null)
                {
                    ds.Dispose();
                }

                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                }
            }
        }

        #endregion

        #region 获取单值方法

        /// <summary>
        /// 获取一个单值(使用存储过程，带参数)
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="_oledbParams"></param>
        /// <returns></returns>
        public static int EPScalarWithParams(string procedureName, IDataParameter[] _oledbParams)
        {

            // ExecuteScalar returns the first column of the first row.
            OleDbConnection oleConn = null;
            OleDbCommand oleCmd = null;
            try
            {
                oleConn = new OleDbConnection(oledbConnStr);
                oleCmd = new OleDbCommand(procedureName, oleConn);
                oleCmd.CommandType = CommandType.StoredProcedure;

                if (_oledbParams != null)
                {
                    foreach (OleDbParameter parameter in _oledbParams)
                    {
                        oleCmd.Parameters.Add(parameter);
                    }
                }


                oleConn.Open();
                object scalar = oleCmd.ExecuteScalar();
                // No row (null) or a database NULL gives 0. Any other value is parsed from its
                // text, so 42 gives 42, while 3.5 or non-numeric text throws FormatException and a
                // value beyond the int range throws OverflowException.
                int paraInt = (scalar == null || scalar == System.DBNull.Value) ? 0 : int.Parse(scalar.ToString());
                return paraInt;
            }
            finally
            {
                if (oleConn != null)
                {
                    oleConn.Dispose();
                }

                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                }
            }

        }

        /// <summary>
        /// 获取一个单值(使用存储过程，不带参数)
        /// </summary>
        /// <param name="procedureName"></param>
        /// <returns></returns>
        public static int EPScalar(string procedureName)
        {

            // Same conversion rules as EPScalarWithParams, for a procedure without parameters.
            OleDbConnection oleConn = null;
            OleDbCommand oleCmd = null;

            try
            {
                oleConn = new OleDbConnection(oledbConnStr);
                oleCmd = new OleDbCommand(procedureName, oleConn);
                oleCmd.CommandType = CommandType.StoredProcedure;


                oleConn.Open();
                object scalar = oleCmd.ExecuteScalar();
                int paraInt = (scalar == null || scalar == System.DBNull.Value) ? 0 : int.Parse(scalar.ToString());
                return paraInt;
            }
            finally
            {
                if (oleConn != null)
                {
                    oleConn.Dispose();
                }

                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                }
            }

        }

        /// <summary>
        /// 获取一个单值(字符串形式)
        /// </summary>
        /// <param name="_sql"></param>
        /// <returns></returns>
        public static int ESScalar(string _sql)
        {
            // Text-query form: for example "select count(*) from log_t" returns the row count. An
            // empty table gives 0 through the count, not through the null branch.
            OleDbConnection oleConn = null;
            OleDbCommand oleCmd = null;
            try
            {
                oleConn = new OleDbConnection(oledbConnStr);
                oleCmd = new OleDbCommand(_sql, oleConn);
                oleCmd.CommandType = CommandType.Text;

                oleConn.Open();
                object scalar = oleCmd.ExecuteScalar();
                int paraInt = (scalar == null || scalar == System.DBNull.Value) ? 0 : int.Parse(scalar.ToString());
                return paraInt;
            }
            finally
            {
                if (oleConn != null)
                {
                    oleConn.Dispose();
                }

                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                }
            }
        }

        #endregion

    }
}
