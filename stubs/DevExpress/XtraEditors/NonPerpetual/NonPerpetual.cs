// Stand-in for DevExpress (XtraEditors.NonPerpetual): the library only imports this namespace.
namespace DevExpress.XtraEditors.NonPerpetual
{
    // A public type, so that the namespace exists in the assembly.
    public static class NamespaceMarker
    {
    }
}
