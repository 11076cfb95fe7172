// Stand-in for DevExpress (XtraGrid.Views.Grid.Handler): a grid view's input handler.
using System;
using DevExpress.XtraGrid.Views.Base.Handler;

namespace DevExpress.XtraGrid.Views.Grid.Handler
{
    public class GridHandler : BaseViewHandler
    {
        public GridHandler(GridView gridView)
            : base(gridView)
        {
        }

        protected virtual bool CanResizeObject(ViewInfo.GridHitInfo hit)
        {
            return hit.HitTest == ViewInfo.GridHitTest.ColumnEdge || hit.HitTest == ViewInfo.GridHitTest.RowDetailEdge;
        }
    }
}
