// Stand-in for DevExpress (XtraEditors.Drawing): editor painters (the WinForms controls paint themselves) and button info.
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter
    {
    }

    public class TextEditPainter : BaseEditPainter
    {
    }

    public class ButtonEditPainter : TextEditPainter
    {
    }

    public class CheckEditPainter : BaseEditPainter
    {
    }

    /// <summary>Where one editor button lies (in the editor's client coordinates).</summary>
    public class EditorButtonObjectInfoArgs : StyleObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }
}
