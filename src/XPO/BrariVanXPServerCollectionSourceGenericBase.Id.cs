using BrariVan.Core.DataAccess;

namespace BrariVan.Application.Framework.WinForms.XPO
{
    public abstract partial class BrariVanXPServerCollectionSourceGenericBase<TXPObject, TBOMObject>
    {
        /// <summary>The id of the business object, read through the open session.</summary>
        protected abstract int GetBOMObjectId(DBSession dbSession, TBOMObject bomObject);
    }
}
