using System;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.Security.Permission
{
    /// <summary>
    /// The rights kept in the database (table technicianright: a user, an operation, a permission).
    /// </summary>
    public static class PermissionDAO
    {
        public static bool IsGranted(DBSession session, int userId, string operationName, SecurableOperationPermission permission)
        {
            object count = session.ExecuteScalar(
                "SELECT COUNT(*) FROM technicianright WHERE technicianid = @p0 AND operationname = @p1 AND permission = @p2",
                userId, operationName, permission.ToString());
            return Convert.ToInt32(count) > 0;
        }
    }
}
