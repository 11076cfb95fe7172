// Stand-in for SQL Server: the product's database server. The database is a SQLite file reached through
// Mono.Data.Sqlite; the T-SQL the product sends is translated to SQLite (see TSqlTranslator) and values
// come back with the types SQL Server gives (int, not long, for int columns and expressions).
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace SqlServer
{
    /// <summary>
    /// A connection to the database held in one file.
    /// </summary>
    public sealed class SqlServerConnection : IDisposable
    {
        private readonly SqliteConnection _connection;

        public SqlServerConnection(string databaseFile)
        {
            _connection = new SqliteConnection("Data Source=" + databaseFile);
        }

        public void Open()
        {
            _connection.Open();
            using (var command = _connection.CreateCommand())
            {
                // Wait for other connections' locks as the server would, rather than failing at once.
                command.CommandText = "PRAGMA busy_timeout = 30000; PRAGMA foreign_keys = ON";
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            _connection.Dispose();
        }

        public IDbTransaction BeginTransaction()
        {
            return _connection.BeginTransaction();
        }

        /// <summary>A command for the T-SQL statement, run within the transaction given (or none).</summary>
        public SqlServerCommand CreateCommand(string sql, IDbTransaction transaction)
        {
            SqliteCommand command = _connection.CreateCommand();
            command.Transaction = (SqliteTransaction)transaction;
            return new SqlServerCommand(command, sql);
        }

        /// <summary>
        /// Runs a script written for SQLite itself (e.g. the schema of a new database), untranslated.
        /// </summary>
        public void ExecuteScript(string script)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandText = script;
                command.ExecuteNonQuery();
            }
        }
    }
}
