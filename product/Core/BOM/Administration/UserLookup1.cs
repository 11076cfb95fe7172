using BrariVan.Core.BOM.Category;

namespace BrariVan.Core.BOM.Administration
{
    /// <summary>A value of the first list of choices the administrator defines for a user field.</summary>
    public class UserLookup1 : NamedCategory
    {
        protected internal override string TableName
        {
            get { return "userlookup1"; }
        }
    }
}
