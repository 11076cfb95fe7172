// Stand-in for SQL Server: a T-SQL command run against the SQLite file, with SQL Server's value types
// in its results.
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public sealed class SqlServerCommand : IDisposable
    {
        private readonly SqliteCommand _command;

        /// <summary>The command for the T-SQL text (translated to SQLite when run).</summary>
        internal SqlServerCommand(SqliteCommand command, string sql)
        {
            _command = command;
            _command.CommandText = TSqlTranslator.ToSqlite(sql);
        }

        public void AddParameter(string name, object value)
        {
            _command.Parameters.Add(new SqliteParameter(name, value ?? DBNull.Value));
        }

        public int ExecuteNonQuery()
        {
            return _command.ExecuteNonQuery();
        }

        /// <summary>The first column of the first row, or null when there is no row.</summary>
        public object ExecuteScalar()
        {
            using (var reader = _command.ExecuteReader())
            {
                if (!reader.Read())
                {
                    return null;
                }
                return ToServerValue(reader.GetValue(0), ServerType(reader, 0));
            }
        }

        /// <summary>Loads the result rows into the table, adding the result's columns it lacks.</summary>
        public int Fill(DataTable table)
        {
            using (var reader = _command.ExecuteReader())
            {
                var types = new Type[reader.FieldCount];
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    types[i] = ServerType(reader, i);
                    if (!table.Columns.Contains(reader.GetName(i)))
                    {
                        table.Columns.Add(reader.GetName(i), types[i]);
                    }
                }
                int count = 0;
                table.BeginLoadData();
                while (reader.Read())
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        row[reader.GetName(i)] = ToServerValue(reader.GetValue(i), types[i]);
                    }
                    table.Rows.Add(row);
                    count++;
                }
                table.EndLoadData();
                table.AcceptChanges();
                return count;
            }
        }

        public void Dispose()
        {
            _command.Dispose();
        }

        // SQLite gives every integer as a long; SQL Server gives int unless the column is a bigint
        // (COUNT, identities and int columns are int).
        private static Type ServerType(SqliteDataReader reader, int i)
        {
            Type type = reader.GetFieldType(i);
            if (type == typeof(long) && !string.Equals(reader.GetDataTypeName(i), "BIGINT", StringComparison.OrdinalIgnoreCase))
            {
                return typeof(int);
            }
            return type;
        }

        private static object ToServerValue(object value, Type type)
        {
            if (value is long && type == typeof(int))
            {
                return Convert.ToInt32(value);
            }
            return value;
        }
    }
}
