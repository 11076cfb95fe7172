namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Controls what kind of custom Shared and Local view management a particular user grid has.
    /// </summary>
    public enum ViewManagementType
    {
        /// <summary>
        /// <para>Limited supports only the capabilities for a single very simple view.</para>
        /// 
        /// <para>Inappropriate for usage as the ViewManagementType property of a
        /// ManagedGridView object.</para>
        /// </summary>
        Limited,

        /// <summary>
        /// <para>Full supports the capabilities necessary to do FLAT out "Views".</para>
        /// 
        /// <para>Appropriate for usage as the ViewManagementType property of a
        /// ManagedGridView object.</para>
        /// </summary>
        Full
    }
}
