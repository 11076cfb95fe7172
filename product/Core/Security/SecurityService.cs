using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security.Permission;
using BrariVan.Core.Security.Utility;

namespace BrariVan.Core.Security
{
    /// <summary>
    /// Answers whether users may do securable operations, from the users and rights kept in the database.
    /// An administrator may do everything; a user, what a right grants. Bound to the signed-in user (none
    /// when the credentials are null: then nothing guarded is allowed).
    /// </summary>
    public sealed class SecurityService
    {
        private readonly SecurityCredentials _credentials;

        public SecurityService(SecurityCredentials credentials)
        {
            _credentials = credentials;
        }

        /// <summary>Whether the user holds the permission on the operation (a null operation guards nothing).</summary>
        public bool IsAuthorized(SecurityCredentials credentials, SecurableOperation operation, SecurableOperationPermission permission)
        {
            if (operation == null)
            {
                return true;
            }
            if (credentials == null)
            {
                return false;
            }
            DBSession session = DBSession.OpenNew(credentials);
            try
            {
                using (session.Connect())
                {
                    return SecurityUtility.IsAdministrator(session, credentials.UserId)
                        || PermissionDAO.IsGranted(session, credentials.UserId, operation.Name, permission);
                }
            }
            finally
            {
                session.Close();
            }
        }

        /// <summary>Whether the signed-in user may run the operation.</summary>
        public bool IsAuthorizedForExecution(SecurableOperation operation)
        {
            return IsAuthorized(_credentials, operation, SecurableOperationPermission.Execute);
        }

        public bool IsAdministrator()
        {
            if (_credentials == null)
            {
                return false;
            }
            DBSession session = DBSession.OpenNew(_credentials);
            try
            {
                using (session.Connect())
                {
                    return SecurityUtility.IsAdministrator(session, _credentials.UserId);
                }
            }
            finally
            {
                session.Close();
            }
        }
    }
}
