using System.Data;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.Data;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Common
{
    /// <summary>
    /// A saved view of a grid with its layout (the grid's serialized XML). GridViewDAO loads and creates it.
    /// It lives beside its DAO: in Core.BOM.Common its name would clash with the grid control's GridView.
    /// </summary>
    public class GridView : GridViewInfo
    {
        private string _layout;

        public string Layout
        {
            get { return _layout; }
            set { SetValue(ref _layout, value); }
        }

        internal override void Load(DataRow row)
        {
            base.Load(row);
            _layout = DbValue.ToText(row, "layout");
        }

        protected override void Insert(DBSession session)
        {
            base.Insert(session);
            WriteLayout(session);
        }

        protected override void Update(DBSession session)
        {
            base.Update(session);
            WriteLayout(session);
        }

        private void WriteLayout(DBSession session)
        {
            session.ExecuteNonQuery("UPDATE gridview SET layout = @p0 WHERE gridviewid = @p1", _layout, Id);
        }
    }

    public class GridViewCollection : BindingCollection<GridView>
    {
    }
}
