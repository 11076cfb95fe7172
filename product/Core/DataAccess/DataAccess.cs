using System;
using System.Data;
using BrariVan.Core.Credential;

namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// Runs ad hoc SQL: queries into DataSets and set-based updates. Get one from DataAccessFactory.
    /// </summary>
    public class DataAccess : IDisposable
    {
        internal DataAccess()
        {
        }

        /// <summary>
        /// Runs the query in a session of its own for the user; the result is the one table named tableName,
        /// a BrariVanDataTable when asBrariVanTables.
        /// </summary>
        public DataSet ExecuteSQLQueryAsDataSet(SecurityCredentials credentials, string sql, string tableName, bool asBrariVanTables)
        {
            DBSession session = DBSession.OpenNew(credentials);
            try
            {
                return ExecuteSQLQueryAsDataSet(session, sql, new[] { tableName }, asBrariVanTables);
            }
            finally
            {
                session.Close();
            }
        }

        /// <summary>
        /// Runs the query in the session; its result fills the table named tableNames[0]
        /// (a BrariVanDataTable when asBrariVanTables).
        /// </summary>
        public DataSet ExecuteSQLQueryAsDataSet(DBSession session, string sql, string[] tableNames, bool asBrariVanTables)
        {
            var dataSet = new DataSet();
            DataTable table = asBrariVanTables ? new BrariVanDataTable(tableNames[0]) : new DataTable(tableNames[0]);
            dataSet.Tables.Add(table);
            session.Fill(table, sql);
            return dataSet;
        }

        /// <summary>
        /// Runs a set-based UPDATE or DELETE on the entities' table in the session, and detaches the objects
        /// of entityType the session holds, which the statement may have made stale. Returns the rows affected.
        /// </summary>
        public int BatchUpdate(DBSession session, string sql, Type entityType)
        {
            int count = session.ExecuteNonQuery(sql);
            session.DetachAll(entityType);
            return count;
        }

        public void Dispose()
        {
        }
    }
}
