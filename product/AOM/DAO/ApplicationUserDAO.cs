/*
 * Loads an application user from the technician table by user name.
 */
using BrariVan.Application.Framework.BOM;
using BrariVan.Core.DataAccess;

namespace BrariVan.Application.Framework.AOM.DAO
{
    public static class ApplicationUserDAO
    {
        /// <summary>The user of that name (case ignored), or null.</summary>
        public static ApplicationUser FindByUserName(DBSession session, string userName)
        {
            // The name is sent as the query parameter @p0 instead of being joined into the SQL
            // text.
            BrariVanDataTable table = session.ExecuteQuery(
                "SELECT technicianid, username, fullname FROM technician WHERE username = @p0", userName);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            // If several rows share the name, only the first one is read.
            var row = (BrariVanDataRow)table.Rows[0];
            var user = new ApplicationUser();
            user.Id = (int)row["technicianid"];
            user.UserName = (string)row["username"].Value;
            user.FullName = (string)row["fullname"].Value;
            return user;
        }
    }
}
