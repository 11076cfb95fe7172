namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The type of page inside a multi-view or wizard control
    /// </summary>
    public enum PageType
    {
        /// <summary>
        /// The first page has the next button enabled
        /// </summary>
        FirstPage,
        /// <summary>
        /// An intermidiate page has bothe previous and next buttons enabled
        /// </summary>
        IntermidiatePage,
        /// <summary>
        /// The last page has the previous button enabled and the wizard finish button visible
        /// </summary>
        LastPage
    }
}
