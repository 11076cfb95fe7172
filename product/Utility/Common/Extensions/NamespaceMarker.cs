namespace BrariVan.Utility.Common.Extensions
{
    // The library imports this namespace (CustomToolStripButton.cs) but uses none of its types;
    // this type only makes the namespace exist.
    public static class NamespaceMarker
    {
    }
}
