namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Controls the way the width of look up columns are to be resized.
    /// </summary>
    public enum LookUpColumnSizingMode
    {
        /// <summary>
        /// Uses the lock up collection to resize look up columns (which can be slow).
        /// </summary>
        Accurate,
        /// <summary>
        /// Estimates the width of look up columns based on first five rows in the grid.
        /// </summary>
        Quick,
        /// <summary>
        /// Resolves special handling of newly added rows
        /// </summary>
        Auto
    }
}
