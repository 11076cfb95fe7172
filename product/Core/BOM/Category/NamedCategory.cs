using System.Data;
using BrariVan.Core.Data;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.BOM.Category
{
    /// <summary>
    /// An entry of a list of names the users keep (note categories, user lookup values): a row of the
    /// derived type's table, with the key column TableName + "id" and the column name.
    /// LookupDAO finds them; attached to a DBSession, SaveChanges writes them.
    /// </summary>
    public abstract class NamedCategory : BOMObject
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set { SetValue(ref _name, value); }
        }

        /// <summary>The table of the entries of the derived type.</summary>
        protected internal abstract string TableName { get; }

        internal void Load(DataRow row)
        {
            Id = DbValue.ToInt(row, TableName + "id");
            _name = DbValue.ToText(row, "name");
            MarkLoaded();
        }

        protected override void Insert(DBSession session)
        {
            Id = session.ExecuteInsert("INSERT INTO " + TableName + " (name) VALUES (@p0)", _name);
        }

        protected override void Update(DBSession session)
        {
            session.ExecuteNonQuery("UPDATE " + TableName + " SET name = @p0 WHERE " + TableName + "id = @p1", _name, Id);
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
