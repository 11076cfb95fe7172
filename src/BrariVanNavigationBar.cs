using System.Drawing;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The navigation bar of the explorer (a NavBarControl).
    /// </summary>
    public class BrariVanNavigationBar : NavBarControl
    {
        /// <summary>The bounds of a link on its navigation bar, or Rectangle.Empty when it is not shown.</summary>
        public static Rectangle GetLinkRect(NavBarItemLink link)
        {
            if (link == null || link.NavBar == null)
            {
                return Rectangle.Empty;
            }
            NavLinkInfoArgs linkInfo = link.NavBar.GetViewInfo().GetLinkInfo(link);
            return linkInfo != null ? linkInfo.Bounds : Rectangle.Empty;
        }
    }
}
