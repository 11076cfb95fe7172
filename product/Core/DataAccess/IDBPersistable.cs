namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// An object that a DBSession can write: SaveChanges calls Persist on each attached object that IsDirty.
    /// Persist writes the object's changes (insert, update or delete) through the session's Execute* methods
    /// and leaves the object clean.
    /// </summary>
    public interface IDBPersistable
    {
        bool IsDirty { get; }

        void Persist(DBSession session);
    }
}
