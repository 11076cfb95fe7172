// Stand-in for DevExpress (Utils.Win): the contract of a control with a popup window.
using System.Windows.Forms;

namespace DevExpress.Utils.Win
{
    public interface IPopupControl
    {
        Control PopupWindow { get; }
    }
}
