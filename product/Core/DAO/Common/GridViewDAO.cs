using System.Data;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Common
{
    /// <summary>
    /// Reads and creates the saved views of the grids (gridview table). Changes of a loaded view are
    /// written by attaching it to the session and calling SaveChanges.
    /// </summary>
    public class GridViewDAO
    {
        private static readonly GridViewDAO _instance = new GridViewDAO();

        public static GridViewDAO Instance()
        {
            return _instance;
        }

        /// <summary>
        /// The views of the grid: every view not of the user-owned type localType, and the user's own
        /// views of that type; by display order and name.
        /// </summary>
        public GridViewInfoCollection FindViewInfos(DBSession session, string gridKey, string localType, int technicianId)
        {
            var infos = new GridViewInfoCollection();
            foreach (DataRow row in session.ExecuteQuery(
                "SELECT " + GridViewInfo.InfoColumns + " FROM gridview WHERE gridkey = @p0 AND (type <> @p1 OR technicianid = @p2) ORDER BY displayorder, name",
                gridKey, localType, technicianId).Rows)
            {
                var info = new GridViewInfo();
                info.Load(row);
                infos.Add(info);
            }
            return infos;
        }

        /// <summary>The view, with its layout, that the info describes; null when it is no longer stored.</summary>
        public GridView Convert(DBSession session, GridViewInfo gridViewInfo)
        {
            return Retrieve(session, gridViewInfo.Id);
        }

        /// <summary>Inserts the new view and returns it as stored (with its Id).</summary>
        public GridView CreateAndLoad(DBSession session, GridView gridView)
        {
            gridView.Persist(session);
            return Retrieve(session, gridView.Id);
        }

        /// <summary>The view without its layout; null when not stored.</summary>
        public GridViewInfo RetrieveInfo(DBSession session, int id)
        {
            DataRowCollection rows = session.ExecuteQuery(
                "SELECT " + GridViewInfo.InfoColumns + " FROM gridview WHERE gridviewid = @p0", id).Rows;
            if (rows.Count == 0)
            {
                return null;
            }
            var info = new GridViewInfo();
            info.Load(rows[0]);
            return info;
        }

        /// <summary>Every stored view with its layout, by grid and name.</summary>
        public GridViewCollection GetAll(DBSession session)
        {
            var views = new GridViewCollection();
            foreach (DataRow row in session.ExecuteQuery("SELECT * FROM gridview ORDER BY gridkey, name").Rows)
            {
                var view = new GridView();
                view.Load(row);
                views.Add(view);
            }
            return views;
        }

        private static GridView Retrieve(DBSession session, int id)
        {
            DataRowCollection rows = session.ExecuteQuery("SELECT * FROM gridview WHERE gridviewid = @p0", id).Rows;
            if (rows.Count == 0)
            {
                return null;
            }
            var view = new GridView();
            view.Load(rows[0]);
            return view;
        }
    }
}
