using System;
using System.Globalization;

namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// Writes values as literals of the database's SQL.
    /// </summary>
    public static class DatabaseDialectHelper
    {
        /// <summary>
        /// The date as a quoted SQL date literal: 'yyyy-MM-dd HH:mm:ss' plus milliseconds when there are any,
        /// the form the database keeps dates in, so literals compare with stored dates.
        /// </summary>
        public static string GetSqlDateString(DateTime date)
        {
            return "'" + date.ToString("yyyy-MM-dd HH:mm:ss.FFF", CultureInfo.InvariantCulture) + "'";
        }
    }
}
