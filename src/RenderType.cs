namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Defines the types of rendering that are supported in the UI Framework.  As of this writing
    /// Crystal Reports and Html are the only types of rendering that the UI Framework supports.
    /// </summary>
    public enum RenderType
    {
        /// <summary>
        /// Assumes that the UI Framework is dealing with a .rpt file
        /// </summary>
        CrystalReport,
        /// <summary>
        /// Assumes that the UI Framework is dealing with an .htm or .html file
        /// </summary>
        Html
    }
}
