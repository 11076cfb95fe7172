/*
 * Adds a grid control whose views are registered under custom names. A plain grid view is the
 * default, and an advanced banded view is also available. Each registrator maps a view name to the
 * classes that build the view, its view info and, for the banded view, an input handler. That
 * handler stops users from resizing detail rows by dragging their edge. The plain view info can
 * estimate the pixel height of wrapped text from the total column width.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Handler;
using System.Windows.Forms;
using System.Drawing;

namespace BrariVan.Application.Framework.WinForms
{
    public class DetailListAdvBandedGridHandler : AdvBandedGridHandler
    {
        public DetailListAdvBandedGridHandler(DetailListAdvBandedGridView gridView) : base(gridView) { }

        protected override bool CanResizeObject(GridHitInfo hit)
        {
            // A hit on the detail-row edge is reported as not resizable, so dragging that edge
            // does nothing; every other hit is left to the base handler.
            if (hit.HitTest == GridHitTest.RowDetailEdge) return false;
            return base.CanResizeObject(hit);
        }
    }

    public class DetailListAdvBandedGridView : AdvBandedGridView
    {
        public DetailListAdvBandedGridView() : this(null) { }
        public DetailListAdvBandedGridView(DevExpress.XtraGrid.GridControl grid) : base(grid) { }
        protected override string ViewName {
            get { return "DetailListAdvBandedGridView"; }
        }

        /// <summary>
        /// Returns null when the base view info is of another type; the banded registrator supplies
        /// DetailListAdvBandedGridViewInfo so that the cast succeeds.
        /// </summary>
        protected new DetailListAdvBandedGridViewInfo ViewInfo {
            get { return base.ViewInfo as DetailListAdvBandedGridViewInfo; }
        }

        public override bool CanResizeDetailRow(int rowHandle)
        {
            return base.CanResizeDetailRow(rowHandle);
        }
    }

    public class DetailListAdvBandedGridViewInfo : AdvBandedGridViewInfo
    {
        public DetailListAdvBandedGridViewInfo(AdvBandedGridView gridView) : base(gridView) { }

    }

    public class DetailListGridControl : DevExpress.XtraGrid.GridControl
    {
        protected override BaseView CreateDefaultView() {
            // The name must match DetailListGridViewInfoRegistrator.ViewName, or no registered
            // view is found for it.
            return CreateView("DetailListGridView");
        }

        /// <summary>
        /// Keeps the base views and appends the two custom registrators, so the grid can create
        /// views by either custom name.
        /// </summary>
        protected override void RegisterAvailableViewsCore(InfoCollection collection) {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new DetailListGridViewInfoRegistrator());
            collection.Add(new DetailListAdvBandedGridViewInfoRegistrator());
        }

    }


    public class DetailListGridViewInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "DetailListGridView"; }
        }
        public override BaseView CreateView(DevExpress.XtraGrid.GridControl grid)
        {
            return new DetailListGridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new DetailListGridViewInfo(view as DetailListGridView);
        }

    }

    public class DetailListAdvBandedGridViewInfoRegistrator : AdvBandedGridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "DetailListAdvBandedGridView"; }
        }
        public override BaseView CreateView(DevExpress.XtraGrid.GridControl grid)
        {
            return new DetailListAdvBandedGridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new DetailListAdvBandedGridViewInfo(view as DetailListAdvBandedGridView);
        }

        /// <summary>
        /// Only the banded registrator supplies a custom handler, so the detail-row resize block
        /// applies to banded views only.
        /// </summary>
        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new DetailListAdvBandedGridHandler(view as DetailListAdvBandedGridView);
        }
    }

    public class DetailListGridView : GridView
    {
        public DetailListGridView() : this(null) { }
        public DetailListGridView(DevExpress.XtraGrid.GridControl grid) : base(grid) { }
        protected new DetailListGridViewInfo ViewInfo
        {
            get { return base.ViewInfo as DetailListGridViewInfo; }
        }
        /// <summary>
        /// Must stay equal to the registrator's ViewName so the view, its info and its registration
        /// stay linked.
        /// </summary>
        protected override string ViewName
        {
            get { return "DetailListGridView"; }
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }

    public class DetailListGridViewInfo : GridViewInfo
    {
        public DetailListGridViewInfo(GridView gridView): base(gridView){
        }
        public int CalcTextHeight(string currentText, Font font)
        {            
            int height, rowHeight;
            // Borrows a Graphics object for measuring; the finally block releases it even if
            // measuring throws.
            System.Drawing.Graphics g = GInfo.AddGraphics(null);
            try
            {
                // Create a textbox and size it based on the columnitem
                TextBox itemSize = new TextBox();
                itemSize.Multiline = true;
                itemSize.Font = font;
                itemSize.WordWrap = true;
                itemSize.Text = currentText;

                // Starts with one row per line in the text box's Lines array, splitting the text
                // at its line breaks; word wrap adds no entries there because the box is never
                // laid out.
                height = itemSize.Lines.Length;
                foreach (string currentString in itemSize.Lines)
                { 
                    SizeF strWidth = DevExpress.Utils.Text.TextUtils.GetStringSize(g, currentString, font);
                    // Integer division is done before the conversion to decimal, so each line adds
                    // whole extra rows only. For example, a 250 px line with ColumnTotalWidth 100
                    // adds 2, and a 90 px line adds 0.
                    int width = Convert.ToInt32(strWidth.Width);
                    // bump up the height if one line takes more than 1 row
                    decimal widthToHeight = (width / ViewRects.ColumnTotalWidth);
                    height += (int)(Math.Truncate(widthToHeight));
                }
                itemSize.Dispose();

                // Row height is the measured height of "WG" in the given font. For example, 2
                // lines, one of which adds 2 extra rows, at 15 px give 4 × 15 = 60.
                SizeF objSize = DevExpress.Utils.Text.TextUtils.GetStringSize(g, "WG", font);
                rowHeight = Convert.ToInt32(objSize.Height);
                return (height * rowHeight);
            }
            finally
            {
                GInfo.ReleaseGraphics();
            }
        }
    }
}
