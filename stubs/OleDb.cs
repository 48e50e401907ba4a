// Stand-in for the OLE DB (Jet) provider, which Mono does not implement: the System.Data.OleDb
// members that miriNor.DbHelper and the DAL classes call, handing the work to SQLite through
// Mono.Data.Sqlite. Like Jet, it binds parameters by position for both "?" and "@name"
// placeholders outside quoted text, and takes Jet's "delete * from".
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Char,
        Date,
        Integer,
        VarWChar
    }

    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public OleDbConnection(string _connectionString)
        {
            Inner = new SqliteConnection(_connectionString);
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public sealed class OleDbParameter : IDataParameter
    {
        /// <summary>
        /// This stub drops the OleDbType argument, whereas the real constructor stores it as the
        /// parameter's OleDbType.
        /// </summary>
        public OleDbParameter(string _name, OleDbType _type)
        {
            ParameterName = _name;
        }

        public OleDbParameter(string _name, object _value)
        {
            ParameterName = _name;
            Value = _value;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
        public DbType DbType { get; set; }
        public ParameterDirection Direction { get; set; }
        /// <summary>
        /// IsNullable is fixed at true in this stub; the real OleDbParameter lets callers set it.
        /// </summary>
        public bool IsNullable { get { return true; } }
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; }
    }

    public sealed class OleDbCommand : IDisposable
    {
        private static readonly Regex jetDelete = new Regex(@"^\s*delete\s+\*\s+from\b", RegexOptions.IgnoreCase);
        private readonly string sql;
        private readonly OleDbConnection connection;

        public OleDbCommand(string _sql, OleDbConnection _connection)
        {
            sql = _sql;
            connection = _connection;
            Parameters = new List<OleDbParameter>();
        }

        public CommandType CommandType { get; set; }

        public List<OleDbParameter> Parameters { get; private set; }

        //Jet 的语句改为 SQLite 的语句：按位置绑定参数
        internal SqliteCommand ToSqlite()
        {
            StringBuilder text = new StringBuilder();
            string source = jetDelete.Replace(sql, "delete from");
            bool quoted = false;
            int n = 0;
            for (int i = 0; i < source.Length; i++)
            {
                char c = source[i];
                if (c == '\'')
                {
                    quoted = !quoted;
                }
                else if (!quoted && (c == '?' || c == '@'))
                {
                    if (c == '@')
                    {
                        while (i + 1 < source.Length && (char.IsLetterOrDigit(source[i + 1]) || source[i + 1] == '_'))
                        {
                            i++;
                        }
                    }
                    text.Append("@p" + n++);
                    continue;
                }
                text.Append(c);
            }

            SqliteCommand cmd = new SqliteCommand(text.ToString(), connection.Inner);
            for (int i = 0; i < Parameters.Count && i < n; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, Parameters[i].Value ?? DBNull.Value);
            }
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = ToSqlite())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = ToSqlite())
            {
                return cmd.ExecuteScalar();
            }
        }

        public OleDbDataReader ExecuteReader(CommandBehavior _behavior)
        {
            return new OleDbDataReader(ToSqlite().ExecuteReader(_behavior));
        }

        /// <summary>
        /// Dispose does nothing in this stub, unlike the real command, which releases its
        /// resources.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader _reader)
        {
            reader = _reader;
        }

        public bool HasRows
        {
            get { return reader.HasRows; }
        }

        public object this[string _name]
        {
            get { return reader[_name]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        private readonly OleDbCommand command;

        public OleDbDataAdapter(string _sql, OleDbConnection _connection)
        {
            command = new OleDbCommand(_sql, _connection);
        }

        public OleDbDataAdapter(OleDbCommand _command)
        {
            command = _command;
        }

        public OleDbCommand SelectCommand
        {
            get { return command; }
        }

        public int Fill(DataSet _ds)
        {
            return Fill(_ds, "Table");
        }

        public int Fill(DataSet _ds, string _table)
        {
            using (SqliteCommand cmd = command.ToSqlite())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
            {
                return adapter.Fill(_ds, _table);
            }
        }

        public void Dispose()
        {
        }
    }
}
