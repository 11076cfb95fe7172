using BrariVan.Core.BOM.Category;

namespace BrariVan.Core.BOM.HelpDesk
{
    /// <summary>A category the notes of work orders are filed under.</summary>
    public class WorkOrderNoteCategory : NamedCategory
    {
        protected internal override string TableName
        {
            get { return "workordernotecategory"; }
        }
    }
}
