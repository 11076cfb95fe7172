/*
 * Typed layer over the server collection source: TXPObject is the XPO type the base queries, and
 * the object-based overrides convert to TBOMObject and delegate to typed protected overloads. The
 * id and object lookups each open and close their own DBSession with AOM.TDE.Credentials. All
 * three overrides swallow exceptions and return null or 0 instead.
 */
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security;
using BrariVan.Utility.Common;
using BrariVan.Core.BOM.Common;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace BrariVan.Application.Framework.WinForms.XPO
{
    [System.ComponentModel.DesignerCategory("Code")]
    public abstract partial class BrariVanXPServerCollectionSourceGenericBase<TXPObject, TBOMObject> : BrariVanXPServerCollectionSourceBase
        where TBOMObject : class
        where TXPObject : BrariVanXPLiteObject
    {
        public BrariVanXPServerCollectionSourceGenericBase()
            : base(typeof(TXPObject))
        {
        }

        protected abstract TBOMObject GetBOMObject(DBSession dbSession, int objectId);

        public override object GetBOMObject(int objectId)
        {
            TBOMObject _bomObject = default(TBOMObject);
            DBSession _dbSession = DBSession.OpenNew(AOM.TDE.Credentials);

            try
            {
                // _dbSession is replaced by the result of Connect, so the finally block closes
                // that connected session, or the unconnected one if Connect throws.
                using (_dbSession = _dbSession.Connect())
                {
                    _bomObject = GetBOMObject(_dbSession, objectId);
                }
            }
            catch{}
            finally
            {
                _dbSession.Close();
            }

            return _bomObject;
        }

        public override int GetBOMObjectId(object bomObject)
        {
            int _bomId = 0;
            DBSession _dbSession = DBSession.OpenNew(AOM.TDE.Credentials);

            try
            {
                using (_dbSession = _dbSession.Connect())
                {
                    // A bomObject of another type arrives as null; any failure yields 0.
                    _bomId = GetBOMObjectId(_dbSession, bomObject as TBOMObject);
                }
            }
            catch { }
            finally
            {
                _dbSession.Close();
            }

            return _bomId;
        }

        public override string GetBOMObjectStringValue(object bomObject)
        {
            try
            {
                return GetBOMObjectStringValue(bomObject as TBOMObject);
            }
            catch { }
            return null;
        }
        /// <summary>
        /// The default returns no text; subclasses override it to supply display text for a BOM
        /// object.
        /// </summary>
        protected virtual string GetBOMObjectStringValue(TBOMObject bomObject)
        {
            return null;
        }
    }
}
