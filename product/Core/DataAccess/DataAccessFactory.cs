using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using SqlServer;

namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// Hands out DataAccess objects and the connections to the database.
    /// </summary>
    public static class DataAccessFactory
    {
        /// <summary>The environment variable (or appSettings key) naming the database file.</summary>
        private const string DatabaseSetting = "BRARIVAN_DB";

        private static readonly object CreateLock = new object();
        private static string _databaseFile;

        public static DataAccess GetInstance()
        {
            return new DataAccess();
        }

        /// <summary>
        /// The database file: set by the program, else the environment variable BRARIVAN_DB, else the
        /// appSettings key BRARIVAN_DB, else BrariVan\BrariVan.db in the user's application data folder.
        /// A file that does not exist is created with the schema when first connected to.
        /// </summary>
        public static string DatabaseFile
        {
            get
            {
                if (_databaseFile == null)
                {
                    string file = Environment.GetEnvironmentVariable(DatabaseSetting);
                    if (String.IsNullOrEmpty(file))
                    {
                        file = ConfigurationManager.AppSettings[DatabaseSetting];
                    }
                    if (String.IsNullOrEmpty(file))
                    {
                        file = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BrariVan"), "BrariVan.db");
                    }
                    _databaseFile = Path.GetFullPath(file);
                }
                return _databaseFile;
            }
            set { _databaseFile = value == null ? null : Path.GetFullPath(value); }
        }

        internal static SqlServerConnection OpenConnection()
        {
            string file = DatabaseFile;
            lock (CreateLock)
            {
                bool isNew = !File.Exists(file);
                if (isNew)
                {
                    string folder = Path.GetDirectoryName(file);
                    if (!String.IsNullOrEmpty(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                }
                var connection = new SqlServerConnection(file);
                connection.Open();
                if (isNew)
                {
                    using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("BrariVan.Schema.sql"))
                    using (var reader = new StreamReader(stream))
                    {
                        connection.ExecuteScript("PRAGMA journal_mode = WAL");
                        connection.ExecuteScript(reader.ReadToEnd());
                    }
                }
                return connection;
            }
        }
    }
}
