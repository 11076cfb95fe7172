using DevExpress.Xpo;

namespace BrariVan.Application.Framework.WinForms.XPO
{
    /// <summary>
    /// Base of the persistent (XPO) classes a BrariVanXPServerCollectionSourceGenericBase lists.
    /// </summary>
    public abstract class BrariVanXPLiteObject : XPLiteObject
    {
        protected BrariVanXPLiteObject(Session session)
            : base(session)
        {
        }
    }
}
