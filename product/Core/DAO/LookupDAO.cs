using System.Data;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Category;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO
{
    /// <summary>
    /// Finds and saves the entries of a list of names (note categories, user lookups). Its methods
    /// fit the finder and persist delegates of the single field edit dialogs.
    /// </summary>
    public class LookupDAO<T> where T : NamedCategory, new()
    {
        private static readonly LookupDAO<T> _instance = new LookupDAO<T>();
        private readonly string _tableName = new T().TableName;

        public static LookupDAO<T> Instance()
        {
            return _instance;
        }

        /// <summary>Every entry, by name.</summary>
        public BindingCollection<T> GetAll(DBSession session)
        {
            return Find(session, "SELECT * FROM " + _tableName + " ORDER BY name");
        }

        /// <summary>The entries with the name (compared without case).</summary>
        public BindingCollection<T> FindByName(DBSession session, string name)
        {
            return Find(session, "SELECT * FROM " + _tableName + " WHERE name = @p0", name);
        }

        /// <summary>Has the session write the entry (insert or update) on SaveChanges.</summary>
        public void Save(DBSession session, T entry)
        {
            session.Attach(entry);
        }

        private static BindingCollection<T> Find(DBSession session, string sql, params object[] values)
        {
            var entries = new BindingCollection<T>();
            foreach (DataRow row in session.ExecuteQuery(sql, values).Rows)
            {
                var entry = new T();
                entry.Load(row);
                entries.Add(entry);
            }
            return entries;
        }
    }
}
