namespace BrariVan.Core.Security
{
    /// <summary>
    /// Something a user may be allowed to do (open a module's entities, add one on the fly, ...), known by its
    /// name; the rights kept in the database name it.
    /// </summary>
    public sealed class SecurableOperation
    {
        private readonly string _name;

        public SecurableOperation(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
