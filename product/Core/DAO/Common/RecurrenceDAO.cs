using System.Data;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Common
{
    /// <summary>
    /// Reads the recurrences of scheduled tasks (recurrence table). A new or changed recurrence is
    /// written by attaching it to the session and calling SaveChanges.
    /// </summary>
    public class RecurrenceDAO
    {
        private static readonly RecurrenceDAO _instance = new RecurrenceDAO();

        public static RecurrenceDAO Instance()
        {
            return _instance;
        }

        /// <summary>The stored recurrence; null when there is none with the id.</summary>
        public Recurrence Retrieve(DBSession session, int id)
        {
            DataRowCollection rows = session.ExecuteQuery("SELECT * FROM recurrence WHERE recurrenceid = @p0", id).Rows;
            if (rows.Count == 0)
            {
                return null;
            }
            var recurrence = new Recurrence();
            recurrence.Load(rows[0]);
            return recurrence;
        }
    }
}
