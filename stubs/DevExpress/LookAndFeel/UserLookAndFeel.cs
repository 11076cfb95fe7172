// Stand-in for DevExpress (LookAndFeel): the paint style settings of a control; the default one is shared.
using System;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>
    /// Only Style and UseWindowsXPTheme are kept. DevExpress's UserLookAndFeel also carries a
    /// SkinName for the Skin style, which this stub has no place for.
    /// </summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel _default = new UserLookAndFeel(null);
        private readonly UserLookAndFeel _parent;
        private LookAndFeelStyle _style = LookAndFeelStyle.Flat;
        private bool _useWindowsXPTheme;

        public UserLookAndFeel() : this(_default)
        {
        }

        private UserLookAndFeel(UserLookAndFeel parent)
        {
            _parent = parent;
            UseDefaultLookAndFeel = parent != null;
        }

        public static UserLookAndFeel Default
        {
            get { return _default; }
        }

        public event EventHandler StyleChanged;

        /// <summary>True: Style and UseWindowsXPTheme come from Default.</summary>
        public bool UseDefaultLookAndFeel { get; set; }

        public LookAndFeelStyle Style
        {
            get { return UseDefaultLookAndFeel && _parent != null ? _parent.Style : _style; }
            set { _style = value; UseDefaultLookAndFeel = false; OnStyleChanged(); }
        }

        public bool UseWindowsXPTheme
        {
            get { return UseDefaultLookAndFeel && _parent != null ? _parent.UseWindowsXPTheme : _useWindowsXPTheme; }
            set { _useWindowsXPTheme = value; UseDefaultLookAndFeel = false; OnStyleChanged(); }
        }

        public void Assign(UserLookAndFeel source)
        {
            _style = source._style;
            _useWindowsXPTheme = source._useWindowsXPTheme;
            UseDefaultLookAndFeel = source.UseDefaultLookAndFeel && _parent != null;
            OnStyleChanged();
        }

        private void OnStyleChanged()
        {
            if (StyleChanged != null)
            {
                StyleChanged(this, EventArgs.Empty);
            }
        }
    }
}
