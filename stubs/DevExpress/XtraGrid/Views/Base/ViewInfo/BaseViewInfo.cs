// Stand-in for DevExpress (XtraGrid.Views.Base.ViewInfo): a view's layout information.
using System;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public class BaseViewInfo
    {
        public BaseViewInfo(BaseView view)
        {
            View = view;
        }

        private readonly GraphicsInfo _gInfo = new GraphicsInfo();

        public BaseView View { get; private set; }

        /// <summary>Graphics for measuring (AddGraphics/ReleaseGraphics).</summary>
        public GraphicsInfo GInfo
        {
            get { return _gInfo; }
        }

        /// <summary>The view's area in the grid.</summary>
        public Rectangle Bounds
        {
            get { return View.GridControl == null ? Rectangle.Empty : View.GridControl.ClientRectangle; }
        }

        public bool IsReady
        {
            get { return View.GridControl != null; }
        }
    }
}
