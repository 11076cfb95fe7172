namespace BrariVan.Utility.Common.ComponentModel
{
    // The library imports this namespace (BrariVanApplicationExplorer.cs) but uses none of its types;
    // this type only makes the namespace exist.
    public static class NamespaceMarker
    {
    }
}
