// Stand-in for DevExpress (XtraEditors.ViewInfo): what an editor shows where (buttons' bounds, hit test, state overrides).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public enum EditHitTest { None, Text, Button, SpinUp, SpinDown, Glyph }

    public class EditHitInfo
    {
        public EditHitInfo(Point hitPoint, EditHitTest hitTest, object hitObject)
        {
            HitPoint = hitPoint;
            HitTest = hitTest;
            HitObject = hitObject;
        }

        public Point HitPoint { get; private set; }
        public EditHitTest HitTest { get; private set; }
        public object HitObject { get; private set; }
    }

    /// <summary>An editor's view state: Appearance overrides and, when AllowOverridedState, the state it is drawn in.</summary>
    public class BaseEditViewInfo
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private bool _allowOverridedState;
        private ObjectState _overridedState;

        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }

        public RepositoryItem Item { get; private set; }

        public Control Edit { get; internal set; }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }

        public bool AllowOverridedState
        {
            get { return _allowOverridedState; }
            set { _allowOverridedState = value; Changed(); }
        }

        public ObjectState OverridedState
        {
            get { return _overridedState; }
            set { _overridedState = value; Changed(); }
        }

        public Rectangle Bounds
        {
            // Bounds here always follows the editor's client rectangle, and is Rectangle.Empty
            // while no Edit is set.
            get { return Edit != null ? Edit.ClientRectangle : Rectangle.Empty; }
        }

        private void Changed()
        {
            BaseEdit edit = Edit as BaseEdit;
            if (edit != null)
            {
                edit.RefreshFromProperties();
            }
        }

        public virtual EditHitInfo CalcHitInfo(Point p)
        {
            return new EditHitInfo(p, Bounds.Contains(p) ? EditHitTest.Text : EditHitTest.None, null);
        }
    }

    public class TextEditViewInfo : BaseEditViewInfo
    {
        public TextEditViewInfo(RepositoryItem item) : base(item)
        {
        }
    }

    /// <summary>The buttons (right ones) of a button editor, as they lie in the editor.</summary>
    public class EditorButtonInfoCollection : System.Collections.CollectionBase
    {
        public EditorButtonObjectInfoArgs this[int index]
        {
            get { return (EditorButtonObjectInfoArgs)List[index]; }
        }

        internal void Add(EditorButtonObjectInfoArgs info)
        {
            List.Add(info);
        }

        /// <summary>The width the buttons take together.</summary>
        public int Width
        {
            get
            {
                int width = 0;
                foreach (EditorButtonObjectInfoArgs info in List)
                {
                    width += info.Bounds.Width;
                }
                return width;
            }
        }
    }

    public class ButtonEditViewInfo : TextEditViewInfo
    {
        public ButtonEditViewInfo(RepositoryItem item) : base(item)
        {
        }

        private EditorButtonInfoCollection Collect(bool left)
        {
            EditorButtonInfoCollection infos = new EditorButtonInfoCollection();
            ButtonEdit edit = Edit as ButtonEdit;
            if (edit != null)
            {
                // The stub takes the layout from WinForms Button child controls of the ButtonEdit,
                // each tagged with its EditorButton, where DevExpress paints its buttons itself.
                // RightButtons and LeftButtons rebuild a new collection on every read.
                foreach (Button control in edit.ButtonControls)
                {
                    EditorButton button = (EditorButton)control.Tag;
                    if (button.IsLeft == left)
                    {
                        EditorButtonObjectInfoArgs info = new EditorButtonObjectInfoArgs(button);
                        info.Bounds = control.Bounds;
                        info.State = control.Enabled ? ObjectState.Normal : ObjectState.Disabled;
                        infos.Add(info);
                    }
                }
            }
            return infos;
        }

        public EditorButtonInfoCollection RightButtons
        {
            get { return Collect(false); }
        }

        public EditorButtonInfoCollection LeftButtons
        {
            get { return Collect(true); }
        }

        public EditorButtonObjectInfoArgs ButtonInfoByButton(EditorButton button)
        {
            foreach (EditorButtonInfoCollection infos in new EditorButtonInfoCollection[] { RightButtons, LeftButtons })
            {
                foreach (EditorButtonObjectInfoArgs info in infos)
                {
                    if (info.Button == button)
                    {
                        return info;
                    }
                }
            }
            return null;
        }

        public override EditHitInfo CalcHitInfo(Point p)
        {
            foreach (EditorButtonInfoCollection infos in new EditorButtonInfoCollection[] { RightButtons, LeftButtons })
            {
                foreach (EditorButtonObjectInfoArgs info in infos)
                {
                    if (info.Bounds.Contains(p))
                    {
                        return new EditHitInfo(p, EditHitTest.Button, info.Button);
                    }
                }
            }
            return base.CalcHitInfo(p);
        }
    }

    public class BaseSpinEditViewInfo : ButtonEditViewInfo
    {
        public BaseSpinEditViewInfo(RepositoryItem item) : base(item)
        {
        }

        /// <summary>On a spin editor's button the upper half steps up, the lower half down.</summary>
        public override EditHitInfo CalcHitInfo(Point p)
        {
            EditHitInfo info = base.CalcHitInfo(p);
            if (info.HitTest == EditHitTest.Button)
            {
                EditorButtonObjectInfoArgs button = ButtonInfoByButton((EditorButton)info.HitObject);
                return new EditHitInfo(p, p.Y < button.Bounds.Top + button.Bounds.Height / 2 ? EditHitTest.SpinUp : EditHitTest.SpinDown, info.HitObject);
            }
            return info;
        }
    }

    public class ComboBoxViewInfo : ButtonEditViewInfo
    {
        public ComboBoxViewInfo(RepositoryItem item) : base(item)
        {
        }
    }

    public class LookUpEditViewInfo : ButtonEditViewInfo
    {
        public LookUpEditViewInfo(RepositoryItem item) : base(item)
        {
        }
    }

    public class GridLookUpEditBaseViewInfo : ButtonEditViewInfo
    {
        public GridLookUpEditBaseViewInfo(RepositoryItem item) : base(item)
        {
        }
    }

    public class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(RepositoryItem item) : base(item)
        {
        }
    }

    /// <summary>View info of a drop-down list: the colour a selected item is drawn with.</summary>
    public class BaseListBoxViewInfo : TextEditViewInfo
    {
        public BaseListBoxViewInfo(RepositoryItem item) : base(item)
        {
        }

        public Color GetHighlightColor()
        {
            return SystemColors.Highlight;
        }
    }
}
