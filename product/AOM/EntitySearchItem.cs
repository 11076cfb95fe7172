using System.Collections.Generic;
using System.Drawing;
using BrariVan.Core.Security;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// One kind of entity a module lets the user search for: its commands (by name in the module), the grid
    /// that shows the results and the look of the search dialogs.
    /// </summary>
    public class EntitySearchItem
    {
        public EntitySearchItem(ApplicationModule module)
        {
            Module = module;
            IsVisible = true;
            HiddenFields = new List<string>();
            EntitySearchMetadata = new EntitySearchMetadata();
        }

        public ApplicationModule Module { get; private set; }
        public string DisplayName { get; set; }
        public Image Image { get; set; }
        public bool IsVisible { get; set; }
        public int HelpContextId { get; set; }

        /// <summary>Right needed to see the item in the search lists (null: anyone).</summary>
        public SecurableOperation ViewSecurableOperation { get; set; }
        /// <summary>Right needed to create an entity from the search dialogs (null: nobody may).</summary>
        public SecurableOperation AddOnTheFlySecurableOperation { get; set; }

        public string SearchCommandName { get; set; }
        public string EditCommandName { get; set; }
        public string CreateCommandName { get; set; }
        public string ShowItemPreviewCommandName { get; set; }
        public string DataRowConversionCommandName { get; set; }

        public string GridTableName { get; set; }
        public string MetaDataKey { get; set; }
        public string GridViewKey { get; set; }
        public ICollection<string> HiddenFields { get; private set; }
        public bool AllowPreviewing { get; set; }

        public bool MultiSelectOnEntitySearchDialog { get; set; }
        public bool ShowNewButtonOnEntitySearchDialog { get; set; }
        public bool ShowSystemViewDropDownOnEntitySearchDialog { get; set; }
        public bool ShowAllResultsOnStartupOnEntitySearchDialog { get; set; }
        public bool ShowPreviewPaneWhenSearchCompleted { get; set; }
        public string DefaultViewNameForSystemViewDropDownOnEntitySearchDialog { get; set; }

        /// <summary>Metadata ids of the search dialogs' controls for this item.</summary>
        public EntitySearchMetadata EntitySearchMetadata { get; private set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
