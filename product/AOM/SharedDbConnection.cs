/*
 * Wraps one DBSession, opened lazily with the given credentials, as an ADO.NET connection.
 * Commands made by it rewrite their named parameters into the session's positional @p0, @p1
 * placeholders and run through that same session. Transactions begin, commit and roll back on the
 * session itself. Close drops the session, so the next use of Session opens a new one.
 */
using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// The ADO.NET connection the whole run shares (TDE.GetSharedDbConnection), for data layers outside the
    /// product: its commands run through a DBSession of the signed-in user, so they reach the same database
    /// with the same SQL and value types as the product's own. Parameters bind by name, in any order.
    /// </summary>
    internal sealed class SharedDbConnection : IDbConnection
    {
        private readonly SecurityCredentials _credentials;
        private DBSession _session;

        public SharedDbConnection(SecurityCredentials credentials)
        {
            _credentials = credentials;
        }

        /// <summary>
        /// Every command and transaction goes through this property, so a closed connection reopens
        /// itself on first use instead of failing.
        /// </summary>
        internal DBSession Session
        {
            get
            {
                Open();
                return _session;
            }
        }

        public string ConnectionString
        {
            // The string is built from DataAccessFactory.DatabaseFile. Setting it throws, because
            // the session decides where it connects.
            get { return "Data Source=" + DataAccessFactory.DatabaseFile; }
            set { throw new NotSupportedException(); }
        }

        public int ConnectionTimeout
        {
            get { return 0; }
        }

        public string Database
        {
            get { return DataAccessFactory.DatabaseFile; }
        }

        public ConnectionState State
        {
            get { return _session == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        public void Open()
        {
            if (_session == null)
            {
                // A second Open keeps the existing session rather than opening another.
                _session = DBSession.OpenNew(_credentials).Connect();
            }
        }

        public void Close()
        {
            if (_session != null)
            {
                _session.Close();
                // Clearing the field makes State report Closed and lets Session open a fresh
                // session later.
                _session = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public IDbTransaction BeginTransaction()
        {
            // The session holds the transaction state; the returned object only forwards Commit
            // and Rollback to it, so a command's Transaction property plays no part in execution.
            Session.BeginTransaction();
            return new SharedDbTransaction(this);
        }

        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            // The requested level is ignored, and the transaction reports Serializable.
            return BeginTransaction();
        }

        public void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public IDbCommand CreateCommand()
        {
            return new SharedDbCommand(this);
        }

        private sealed class SharedDbTransaction : IDbTransaction
        {
            private readonly SharedDbConnection _connection;
            /// <summary>
            /// Set by Commit or Rollback, so Dispose does not roll back a transaction that already
            /// ended.
            /// </summary>
            private bool _done;

            public SharedDbTransaction(SharedDbConnection connection)
            {
                _connection = connection;
            }

            public IDbConnection Connection
            {
                get { return _connection; }
            }

            public IsolationLevel IsolationLevel
            {
                get { return IsolationLevel.Serializable; }
            }

            public void Commit()
            {
                _connection.Session.CommitTransaction();
                _done = true;
            }

            public void Rollback()
            {
                _connection.Session.RollbackTransaction();
                _done = true;
            }

            public void Dispose()
            {
                if (!_done)
                {
                    // Leaving a using block without calling Commit undoes the work done in the
                    // transaction.
                    Rollback();
                }
            }
        }
    }

    internal sealed class SharedDbCommand : IDbCommand
    {
        private readonly SharedDbParameterCollection _parameters = new SharedDbParameterCollection();
        private SharedDbConnection _connection;

        public SharedDbCommand(SharedDbConnection connection)
        {
            _connection = connection;
            CommandType = CommandType.Text;
        }

        public string CommandText { get; set; }
        public int CommandTimeout { get; set; }
        public CommandType CommandType { get; set; }
        public IDbTransaction Transaction { get; set; }
        public UpdateRowSource UpdatedRowSource { get; set; }

        public IDbConnection Connection
        {
            get { return _connection; }
            // Only a SharedDbConnection is accepted; any other IDbConnection makes the cast throw
            // InvalidCastException.
            set { _connection = (SharedDbConnection)value; }
        }

        public IDataParameterCollection Parameters
        {
            get { return _parameters; }
        }

        public IDbDataParameter CreateParameter()
        {
            return new SharedDbParameter();
        }

        public int ExecuteNonQuery()
        {
            object[] values;
            string sql = BindParameters(out values);
            return _connection.Session.ExecuteNonQuery(sql, values);
        }

        public object ExecuteScalar()
        {
            object[] values;
            string sql = BindParameters(out values);
            return _connection.Session.ExecuteScalar(sql, values);
        }

        public IDataReader ExecuteReader()
        {
            object[] values;
            string sql = BindParameters(out values);
            return _connection.Session.ExecuteQuery(sql, values).CreateDataReader();
        }

        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            // CommandBehavior flags are ignored.
            return ExecuteReader();
        }

        public void Prepare()
        {
        }

        public void Cancel()
        {
        }

        public void Dispose()
        {
        }

        // The session binds values to @p0, @p1, ... in order: each named parameter gets its number.
        private string BindParameters(out object[] values)
        {
            // Values keep the order in which the parameters were added, which is the order the
            // session binds them to @p0, @p1 and so on.
            values = new object[_parameters.Count];
            string sql = CommandText;
            for (int i = 0; i < _parameters.Count; i++)
            {
                var parameter = (IDataParameter)_parameters[i];
                values[i] = parameter.Value;
                // A name given with or without a leading @ matches the same placeholder in the
                // SQL.
                string name = parameter.ParameterName.StartsWith("@") ? parameter.ParameterName : "@" + parameter.ParameterName;
                // The (?!\w) lookahead keeps @id from also rewriting the start of @idx. Each name
                // first becomes a temporary @__i rather than @pi, so a later parameter named p1
                // cannot match a placeholder already rewritten. Every use of a name in the SQL
                // maps to the same value. Example: "a = @name AND b = @id" with parameters name
                // then id becomes "a = @__0 AND b = @__1", then "a = @p0 AND b = @p1".
                sql = Regex.Replace(sql, Regex.Escape(name) + @"(?!\w)", "@__" + i);
            }
            return sql.Replace("@__", "@p");
        }
    }

    internal sealed class SharedDbParameter : IDbDataParameter
    {
        public DbType DbType { get; set; }
        public ParameterDirection Direction { get; set; }
        /// <summary>
        /// Every parameter reports that it accepts null.
        /// </summary>
        public bool IsNullable { get { return true; } }
        public string ParameterName { get; set; }
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; }
        public object Value { get; set; }
        public byte Precision { get; set; }
        public byte Scale { get; set; }
        public int Size { get; set; }
    }

    internal sealed class SharedDbParameterCollection : ArrayList, IDataParameterCollection
    {
        public object this[string parameterName]
        {
            // An unknown name makes IndexOf return -1, and the ArrayList indexer then throws
            // ArgumentOutOfRangeException. The same holds for the setter and for RemoveAt by name.
            get { return this[IndexOf(parameterName)]; }
            set { this[IndexOf(parameterName)] = value; }
        }

        public bool Contains(string parameterName)
        {
            return IndexOf(parameterName) >= 0;
        }

        public int IndexOf(string parameterName)
        {
            for (int i = 0; i < Count; i++)
            {
                // The match is exact and case-sensitive, so "@id" and "id" are different entries
                // here even though both bind to the same placeholder.
                if (((IDataParameter)this[i]).ParameterName == parameterName)
                {
                    return i;
                }
            }
            return -1;
        }

        public void RemoveAt(string parameterName)
        {
            RemoveAt(IndexOf(parameterName));
        }
    }
}
