using System;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.Security.Utility
{
    public static class SecurityUtility
    {
        /// <summary>Whether the user is an administrator (who holds every right).</summary>
        public static bool IsAdministrator(DBSession session, int userId)
        {
            object isAdministrator = session.ExecuteScalar("SELECT isadministrator FROM technician WHERE technicianid = @p0", userId);
            return isAdministrator != null && Convert.ToBoolean(isAdministrator);
        }
    }
}
