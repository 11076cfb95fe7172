namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The base class for a window container
    /// </summary>
    public interface IMetadataContainableOnDesigner
    {
        MetadataCollection MetadataIds
        {
            get;
            set;
        }
    }
}
