using BrariVan.Core.Credential;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// Who is signed in to the running application (TDE.Session); no one before TDE.Start.
    /// </summary>
    public sealed class ClientSession
    {
        private readonly SecurityCredentials _clientCredentials;

        public ClientSession(SecurityCredentials clientCredentials)
        {
            _clientCredentials = clientCredentials;
        }

        /// <summary>The signed-in user's credentials, or null.</summary>
        public SecurityCredentials ClientCredentials
        {
            get { return _clientCredentials; }
        }

        /// <summary>The signed-in user's key in the database (0 when no one is).</summary>
        public int ClientIdentifier
        {
            get { return _clientCredentials == null ? 0 : _clientCredentials.UserId; }
        }

        public string ClientFullName
        {
            get { return _clientCredentials == null ? null : _clientCredentials.FullName; }
        }
    }
}
