// Stand-in for DevExpress (XtraGrid.Views.Grid.ViewInfo): hit information,
// cell and group row information of a grid view.
using System;
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, RowCell, RowIndicator, RowDetail, RowDetailEdge, Column, ColumnEdge, ColumnFilterButton, ColumnPanel, GroupPanel, GroupPanelColumn, FilterPanel, EmptyRow, Footer, VScrollBar, HScrollBar }

    /// <summary>What lies at a point of a grid view.</summary>
    public class GridHitInfo
    {
        public GridHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
            HitTest = GridHitTest.None;
        }

        public Point HitPoint { get; set; }
        public GridHitTest HitTest { get; set; }
        public int RowHandle { get; set; }
        public GridColumn Column { get; set; }
        public GridView View { get; set; }

        public bool InRow
        {
            get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.RowDetail; }
        }

        public bool InRowCell
        {
            get { return HitTest == GridHitTest.RowCell; }
        }

        public bool InColumn
        {
            get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnFilterButton || HitTest == GridHitTest.ColumnEdge; }
        }

        public bool InColumnPanel
        {
            get { return InColumn || HitTest == GridHitTest.ColumnPanel; }
        }

        public bool InGroupPanel
        {
            get { return HitTest == GridHitTest.GroupPanel || HitTest == GridHitTest.GroupPanelColumn; }
        }

        public bool InFilterPanel
        {
            get { return HitTest == GridHitTest.FilterPanel; }
        }

        public bool InGroupRow
        {
            get { return InRow && RowHandle < 0 && RowHandle > GridControl.AutoFilterRowHandle; }
        }

        public bool IsValid
        {
            get { return HitTest != GridHitTest.None; }
        }
    }

    public class GridCellInfo
    {
        public GridCellInfo(GridColumn column, int rowHandle, Rectangle bounds)
        {
            Column = column;
            RowHandle = rowHandle;
            Bounds = bounds;
        }

        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
        public Rectangle Bounds { get; private set; }
        public object CellValue { get; set; }
    }

    public class GridRowInfo : ObjectInfoArgs
    {
        public int RowHandle { get; set; }
        public int Level { get; set; }
    }

    public class GridGroupRowInfo : GridRowInfo
    {
        public GridColumn Column { get; set; }
        public object EditValue { get; set; }
        public string GroupText { get; set; }
        public bool GroupExpanded { get; set; }
    }

    /// <summary>Sizes of a grid view's parts.</summary>
    public class GridViewRects
    {
        private readonly GridView _view;

        public GridViewRects(GridView view)
        {
            _view = view;
        }

        /// <summary>The width of the visible columns together (at least 1).</summary>
        public int ColumnTotalWidth
        {
            get
            {
                int width = 0;
                foreach (GridColumn c in _view.VisibleColumns)
                {
                    width += c.Width;
                }
                return Math.Max(1, width);
            }
        }
    }

    public class GridViewInfo : BaseViewInfo
    {
        public GridViewInfo(GridView gridView)
            : base(gridView)
        {
        }

        public new GridView View
        {
            get { return (GridView)base.View; }
        }

        public GridViewRects ViewRects
        {
            get { return new GridViewRects(View); }
        }

        public GridCellInfo GetGridCellInfo(int rowHandle, int columnHandle)
        {
            GridView view = View;
            if (view.GridControl == null || columnHandle < 0 || columnHandle >= view.Columns.Count)
            {
                return null;
            }
            GridColumn column = view.Columns[columnHandle];
            return new GridCellInfo(column, rowHandle, view.GridControl.GetCellBounds(view, rowHandle, column));
        }

        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetGridCellInfo(rowHandle, View.Columns.IndexOf(column));
        }

        /// <summary>The height of a row: the font's line (or RowHeight), then CalcRowHeight; at least <paramref name="min"/>.</summary>
        public virtual int CalcRowHeight(Graphics graphics, int rowHandle, int min)
        {
            GridView view = View;
            // The height here is RowHeight, or else the default control font plus six pixels, and
            // any preview is measured in that same font; DevExpress instead works out row heights
            // from the view's appearances and painter.
            int height = view.RowHeight > 0 ? view.RowHeight : System.Windows.Forms.Control.DefaultFont.Height + 6;
            if (view.IsDataRow(rowHandle) && view.OptionsView.ShowPreview && view.PreviewFieldName.Length > 0)
            {
                string preview = Convert.ToString(view.GetRowCellValue(rowHandle, view.PreviewFieldName));
                height += System.Windows.Forms.TextRenderer.MeasureText(preview, System.Windows.Forms.Control.DefaultFont).Height;
            }
            return Math.Max(min, view.RaiseCalcRowHeight(rowHandle, height));
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            return View.CalcHitInfo(pt);
        }
    }
}
