namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Controls how the available filter values are determined for a particular GridColumn.
    /// </summary>
    public enum FilterValueMode
    {
        /// <summary>
        /// Displays all available filter values from the Grid and all from the associated LookUpCollection
        /// </summary>
        All,
        /// <summary>
        /// Displays only those values available from the Grid.
        /// </summary>
        Grid,
        /// <summary>
        /// Displays no filter values, other than Custom, Blank, NonBlank.
        /// </summary>
        None,
        Default = All
    }

}
