// Stand-in for DevExpress (XtraTab.ViewInfo): where the tab headers lie.
using System.Drawing;

namespace DevExpress.XtraTab.ViewInfo
{
    /// <summary>
    /// Holds only the point and the page under it. DevExpress's hit info also reports which part of
    /// the control was hit, through its HitTest value.
    /// </summary>
    public class XtraTabHitInfo
    {
        public XtraTabHitInfo(Point hitPoint, XtraTabPage page)
        {
            HitPoint = hitPoint;
            Page = page;
        }

        public Point HitPoint { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public class TabPageInfo
    {
        public TabPageInfo(XtraTabPage page, Rectangle bounds)
        {
            Page = page;
            Bounds = bounds;
        }

        public XtraTabPage Page { get; private set; }
        public Rectangle Bounds { get; private set; }
    }

    /// <summary>The tab headers' bounds, by page.</summary>
    public class TabPageInfoCollection
    {
        private readonly XtraTabControl _control;

        internal TabPageInfoCollection(XtraTabControl control)
        {
            _control = control;
        }

        public TabPageInfo this[XtraTabPage page]
        {
            get
            {
                int index = _control.TabPages.IndexOf(page);
                return index < 0 ? null : new TabPageInfo(page, _control.GetTabRect(index));
            }
        }
    }

    public class TabHeaderInfo
    {
        internal TabHeaderInfo(XtraTabControl control)
        {
            AllPages = new TabPageInfoCollection(control);
        }

        public TabPageInfoCollection AllPages { get; private set; }
    }

    public class XtraTabViewInfo
    {
        internal XtraTabViewInfo(XtraTabControl control)
        {
            HeaderInfo = new TabHeaderInfo(control);
        }

        public TabHeaderInfo HeaderInfo { get; private set; }
    }
}
