/*
 * Gives grid views a column collection that creates BrariVanGridColumn instances and, when the
 * exact field-name lookup finds nothing, falls back to a case-insensitive match under the current
 * culture.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Base;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Localization;
using BrariVan.Application.Framework.AOM.DAO;
using BrariVan.Core.DAO;
using BrariVan.Core.Configuration;
using BrariVan.Core.Security;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanGridColumnCollection : GridColumnCollection
    {
        public BrariVanGridColumnCollection(ColumnView view)
            : base(view)
        {
        }

        protected override GridColumn CreateColumn()
        {
            return new BrariVanGridColumn();
        }

        /// <summary>
        /// Hides the base indexer so string lookups use the fallback below; callers holding the
        /// base collection type still get the base indexer.
        /// </summary>
        public new GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        public override GridColumn ColumnByFieldName(string fieldName)
        {
            GridColumn result = base.ColumnByFieldName(fieldName);
            // Null or empty names skip the scan. For example, "customerid" finds a column named
            // "CustomerID"; the first match in collection order wins.
            if (result == null && !string.IsNullOrEmpty(fieldName))
            {
                foreach (GridColumn col in this)
                {
                    if (!string.IsNullOrEmpty(col.FieldName) && col.FieldName.Equals(fieldName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        result = col;
                        break;
                    }
                }
            }
            return result;
        }
    }
}
