// Stand-in for DevExpress (Xpo.DB): the data store a session reads through, here an open IDbConnection.
using System;
using System.Data;

namespace DevExpress.Xpo.DB
{
    public enum AutoCreateOption { None, SchemaOnly, DatabaseAndSchema, SchemaAlreadyExists }

    public interface IDataStore
    {
        AutoCreateOption AutoCreateOption { get; }
    }

    /// <summary>A data store over a connection; runs SQL and reopens a lost connection (raising Reconnected).</summary>
    public abstract class ConnectionProviderSql : IDataStore
    {
        private readonly IDbConnection _connection;
        private readonly AutoCreateOption _autoCreateOption;
        private bool _wasOpen;

        protected ConnectionProviderSql(IDbConnection connection, AutoCreateOption autoCreateOption)
        {
            _connection = connection;
            _autoCreateOption = autoCreateOption;
        }

        public event EventHandler Reconnected;

        public IDbConnection Connection
        {
            get { return _connection; }
        }

        public AutoCreateOption AutoCreateOption
        {
            get { return _autoCreateOption; }
        }

        /// <summary>The table name as the SQL names it.</summary>
        public virtual string FormatTable(string tableName)
        {
            return "[" + tableName + "]";
        }

        public virtual string FormatColumn(string columnName)
        {
            return "[" + columnName + "]";
        }

        /// <summary>Runs a query; the reader is handed to <paramref name="read"/> row by row.</summary>
        public void ExecuteQuery(string sql, Action<IDataRecord> read)
        {
            EnsureOpen();
            using (IDbCommand command = _connection.CreateCommand())
            {
                command.CommandText = sql;
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        read(reader);
                    }
                }
            }
        }

        private void EnsureOpen()
        {
            if (_connection.State == ConnectionState.Open)
            {
                _wasOpen = true;
                return;
            }
            if (_connection.State != ConnectionState.Closed)
            {
                _connection.Close();
            }
            _connection.Open();
            if (_wasOpen && Reconnected != null)
            {
                Reconnected(this, EventArgs.Empty);
            }
            _wasOpen = true;
        }
    }

    public class MSSqlConnectionProvider : ConnectionProviderSql
    {
        public MSSqlConnectionProvider(IDbConnection connection, AutoCreateOption autoCreateOption) : base(connection, autoCreateOption)
        {
        }

        /// <summary>The schema owner tables are qualified with (none when empty).</summary>
        public string ObjectsOwner { get; set; }

        public override string FormatTable(string tableName)
        {
            return string.IsNullOrEmpty(ObjectsOwner) ? base.FormatTable(tableName) : "[" + ObjectsOwner + "]." + base.FormatTable(tableName);
        }
    }
}
