// Stand-in for DevExpress (XtraTreeList.Data): the library only imports this namespace.
namespace DevExpress.XtraTreeList.Data
{
    // A public type, so that the namespace exists in the assembly.
    public static class NamespaceMarker
    {
    }
}
