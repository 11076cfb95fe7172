using System;
using System.Collections.Generic;
using System.Data;
using BrariVan.Core.Credential;
using SqlServer;

namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// A unit of work of one user over one database connection and its transaction. Objects attached to
    /// the session are written by SaveChanges; DAOs run their SQL through it.
    /// </summary>
    /// <remarks>
    /// Life: OpenNew, Connect (also done by the first statement), work, Dispose (ends the connection,
    /// rolling back a transaction not committed), Close (also detaches everything; the session is done).
    /// </remarks>
    public sealed class DBSession : IDisposable
    {
        private readonly SecurityCredentials _credentials;
        private readonly List<object> _attached = new List<object>();
        private SqlServerConnection _connection;
        private IDbTransaction _transaction;
        private bool _isOpen = true;

        private DBSession(SecurityCredentials credentials)
        {
            _credentials = credentials;
        }

        public static DBSession OpenNew(SecurityCredentials credentials)
        {
            return new DBSession(credentials);
        }

        /// <summary>The user the session works for.</summary>
        public SecurityCredentials Credentials
        {
            get { return _credentials; }
        }

        /// <summary>True from OpenNew until Close.</summary>
        public bool IsOpen
        {
            get { return _isOpen; }
        }

        public IDbTransaction CurrentTransaction
        {
            get { return _transaction; }
        }

        /// <summary>Opens the session's connection (if not yet open) and returns the session.</summary>
        public DBSession Connect()
        {
            if (!_isOpen)
            {
                throw new InvalidOperationException("The session is closed.");
            }
            if (_connection == null)
            {
                _connection = DataAccessFactory.OpenConnection();
            }
            return this;
        }

        /// <summary>Ends the connection; a transaction still pending is rolled back.</summary>
        public void Dispose()
        {
            if (_transaction != null)
            {
                RollbackTransaction();
            }
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }

        /// <summary>Ends the connection and forgets the attached objects; the session is done.</summary>
        public void Close()
        {
            Dispose();
            _attached.Clear();
            _isOpen = false;
        }

        public void BeginTransaction()
        {
            if (_transaction != null)
            {
                throw new InvalidOperationException("A transaction is already pending.");
            }
            _transaction = Connect()._connection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            _transaction.Commit();
            _transaction.Dispose();
            _transaction = null;
        }

        public void RollbackTransaction()
        {
            _transaction.Rollback();
            _transaction.Dispose();
            _transaction = null;
        }

        /// <summary>Makes the session track the object: SaveChanges writes it if it is an IDBPersistable.</summary>
        public void Attach(object entity)
        {
            if (!_attached.Contains(entity))
            {
                _attached.Add(entity);
            }
        }

        public void Detach(object entity)
        {
            _attached.Remove(entity);
        }

        /// <summary>Detaches every attached object of the type (or derived from it).</summary>
        internal void DetachAll(Type entityType)
        {
            _attached.RemoveAll(entityType.IsInstanceOfType);
        }

        /// <summary>True when an attached object has changes not yet saved.</summary>
        public bool IsDirty()
        {
            foreach (object entity in _attached)
            {
                var persistable = entity as IDBPersistable;
                if (persistable != null && persistable.IsDirty)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the changed attached objects, within the current transaction, or within one of its own.
        /// </summary>
        public void SaveChanges()
        {
            bool ownTransaction = _transaction == null;
            if (ownTransaction)
            {
                BeginTransaction();
            }
            try
            {
                foreach (object entity in _attached.ToArray())
                {
                    var persistable = entity as IDBPersistable;
                    if (persistable != null && persistable.IsDirty)
                    {
                        persistable.Persist(this);
                    }
                }
                if (ownTransaction)
                {
                    CommitTransaction();
                }
            }
            catch
            {
                if (ownTransaction && _transaction != null)
                {
                    RollbackTransaction();
                }
                throw;
            }
        }

        /// <summary>Runs a statement; values bind to the parameters @p0, @p1, … in order. Returns the rows affected.</summary>
        public int ExecuteNonQuery(string sql, params object[] values)
        {
            using (SqlServerCommand command = CreateCommand(sql, values))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>The first value of the first row (null when no row); values bind to @p0, @p1, …</summary>
        public object ExecuteScalar(string sql, params object[] values)
        {
            using (SqlServerCommand command = CreateCommand(sql, values))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>The rows of a query as a BrariVanDataTable; values bind to @p0, @p1, …</summary>
        public BrariVanDataTable ExecuteQuery(string sql, params object[] values)
        {
            var table = new BrariVanDataTable();
            Fill(table, sql, values);
            return table;
        }

        /// <summary>Runs an INSERT into a table with an identity key and returns the new key.</summary>
        public int ExecuteInsert(string sql, params object[] values)
        {
            ExecuteNonQuery(sql, values);
            return Convert.ToInt32(ExecuteScalar("SELECT SCOPE_IDENTITY()"));
        }

        internal void Fill(DataTable table, string sql, params object[] values)
        {
            using (SqlServerCommand command = CreateCommand(sql, values))
            {
                command.Fill(table);
            }
        }

        private SqlServerCommand CreateCommand(string sql, object[] values)
        {
            SqlServerCommand command = Connect()._connection.CreateCommand(sql, _transaction);
            for (int i = 0; i < values.Length; i++)
            {
                command.AddParameter("@p" + i, values[i]);
            }
            return command;
        }
    }
}
