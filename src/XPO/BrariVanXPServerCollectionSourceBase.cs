/*
 * Base for DevExpress XPO server-mode collection sources that map rows to BOM objects; subclasses
 * supply object lookup, id, display text and filter evaluation. Every instance binds to the XPO
 * default session, whose data layer is built once from the shared database connection.
 */
using System;
using System.ComponentModel;
using System.Data;

using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;

using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Common;

namespace BrariVan.Application.Framework.WinForms.XPO
{
    [DesignerCategory("Code")]
    public abstract class BrariVanXPServerCollectionSourceBase : XPServerCollectionSource
    {
        public abstract object GetBOMObject(int objectId);
        public abstract int GetBOMObjectId(object bomObject);
        public abstract string GetBOMObjectStringValue(object bomObject);
        public abstract bool Evaluate(int objectId, CriteriaOperator filter);

        public BrariVanXPServerCollectionSourceBase(Type objectType)
            : base(GetDefaultSession(), objectType)
        {
        }

        /// <summary>
        /// Returns the default, preconfigured Session object. 
        /// </summary>
        private static Session GetDefaultSession()
        {
            // Built only the first time; later instances reuse XpoDefault.DataLayer, so the
            // connection and options chosen here apply to the whole process.
            if (XpoDefault.DataLayer == null)
            {
                ConnectionProviderSql provider;

                IDbConnection connection = AOM.TDE.GetSharedDbConnection();
                provider = new MSSqlConnectionProvider(connection, AutoCreateOption.None);

                System.Data.SqlClient.SqlConnectionStringBuilder connBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder(connection.ConnectionString);
                ((MSSqlConnectionProvider)provider).ObjectsOwner = connBuilder.UserID;
                provider.Reconnected += new EventHandler(provider_Reconnected);
                XpoDefault.DataLayer = new SimpleDataLayer(provider);

                // A process-wide XPO setting under which references to rows missing from the
                // database do not throw.
                Session.GlobalSuppressExceptionOnReferredObjectAbsentInDataStore = true;
            }

            return XpoDefault.Session;
        }

        static void provider_Reconnected(object sender, EventArgs e)
        {
            AOM.TDE.ReconnectSharedDbSession();
        }

        public int ItemCount
        {
            // Count of the list exposed through this source's IListSource implementation.
            get { return ((IListSource)this).GetList().Count; }
        }
    }
}
