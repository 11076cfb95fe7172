namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Implements an interface on the component to handle metadata id's
    /// </summary>
    public interface IMetadataLinkableOnDesigner
    {
        int Id
        {
            get;
            set;
        }
    }
}
