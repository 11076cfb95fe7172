namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// An enumeration of the location of the preview control that we want to display.
    /// </summary>
    public enum PreviewLocation
    {
        None = 0,
        Bottom,
        Top,
        Left,
        Right
    }
}
