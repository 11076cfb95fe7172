namespace BrariVan.Application.Framework.WinForms
{
    using BrariVan.Core.Licensing;
   
    /// <summary>
    /// Defines the contract for tab panels that will be used in conjunction with a tab control.
    /// </summary>
    public interface ITabPanel
    {
        /// <summary>
        /// The name of the panel
        /// </summary>
        string TabPanelName { get; }

        /// <summary>
        /// The id to use to retrieve this panels resources from the language pak.
        /// </summary>
        int MetadataId { get; }

        /// <summary>
        /// The version of this tab panel
        /// </summary>
        int Version { get; }

        /// <summary>
        /// The license item name associated with this tab panel
        /// </summary>
        LicenseItemName LicenseItemName { get; }

        BrariVanTabPage TabPage { get; set; }
        
    }
}
