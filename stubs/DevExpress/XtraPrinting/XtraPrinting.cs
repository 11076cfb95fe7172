// Stand-in for DevExpress (XtraPrinting): the library only imports this namespace.
namespace DevExpress.XtraPrinting
{
    // A public type, so that the namespace exists in the assembly.
    public static class NamespaceMarker
    {
    }
}
