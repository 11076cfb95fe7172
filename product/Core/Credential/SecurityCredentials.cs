namespace BrariVan.Core.Credential
{
    /// <summary>
    /// The identity of a user of the database who has signed in.
    /// </summary>
    public sealed class SecurityCredentials
    {
        private readonly int _userId;
        private readonly string _userName;
        private readonly string _fullName;

        public SecurityCredentials(int userId, string userName, string fullName)
        {
            _userId = userId;
            _userName = userName;
            _fullName = fullName;
        }

        /// <summary>
        /// The user's key in the database.
        /// </summary>
        public int UserId
        {
            get { return _userId; }
        }

        public string UserName
        {
            get { return _userName; }
        }

        public string FullName
        {
            get { return _fullName; }
        }

        public override string ToString()
        {
            return _userName;
        }
    }
}
