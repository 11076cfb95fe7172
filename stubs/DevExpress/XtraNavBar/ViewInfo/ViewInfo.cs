// Stand-in for DevExpress (XtraNavBar.ViewInfo): where the links of a navigation bar lie.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class NavLinkInfoArgs
    {
        public NavLinkInfoArgs(NavBarItemLink link, Rectangle bounds)
        {
            Link = link;
            Bounds = bounds;
        }

        public NavBarItemLink Link { get; private set; }
        public Rectangle Bounds { get; private set; }
    }

    public class NavBarViewInfo
    {
        private readonly NavBarControl _navBar;

        public NavBarViewInfo(NavBarControl navBar)
        {
            _navBar = navBar;
        }

        /// <summary>The link's bounds in the bar, or null when it is not shown.</summary>
        public NavLinkInfoArgs GetLinkInfo(NavBarItemLink link)
        {
            Control control = _navBar.FindLinkControl(link);
            return control == null ? null : new NavLinkInfoArgs(link, control.Bounds);
        }
    }
}
