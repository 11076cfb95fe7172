// Stand-in for DevExpress (XtraEditors): check box, button, panels and the shared style of editors.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A check box: EditValue is Properties.ValueChecked / ValueUnchecked (/ ValueGrayed), Checked its state.</summary>
    public class CheckEdit : CheckBox, ISupportInitialize
    {
        private RepositoryItemCheckEdit _properties;
        private object _editValue = false;
        private bool _syncing;

        public CheckEdit()
        {
            AutoSize = false;
        }

        [Browsable(false)]
        public virtual string EditorTypeName
        {
            get { return "CheckEdit"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemCheckEdit Properties
        {
            get
            {
                if (_properties == null)
                {
                    EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
                    _properties = (info != null ? info.CreateRepositoryItem() : null) as RepositoryItemCheckEdit ?? new RepositoryItemCheckEdit();
                    _properties.SetOwnerEdit(this);
                    _editValue = _properties.ValueUnchecked;
                }
                return _properties;
            }
        }

        [Bindable(true)]
        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (object.Equals(_editValue, value))
                {
                    return;
                }
                ChangingEventArgs e = new ChangingEventArgs(_editValue, value);
                Properties.DoRaiseEditValueChanging(e);
                if (e.Cancel)
                {
                    return;
                }
                _editValue = e.NewValue;
                _syncing = true;
                try
                {
                    ThreeState = Properties.AllowGrayed;
                    CheckState = Properties.GetCheckState(_editValue);
                }
                finally
                {
                    _syncing = false;
                }
                Properties.DoRaiseEditValueChanged(EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged
        {
            add { Properties.EditValueChanged += value; }
            remove { Properties.EditValueChanged -= value; }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { Properties.EditValueChanging += value; }
            remove { Properties.EditValueChanging -= value; }
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            TakeCheckState();
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            TakeCheckState();
        }

        private void TakeCheckState()
        {
            if (!_syncing && Properties.GetCheckState(_editValue) != CheckState)
            {
                EditValue = Properties.GetValueByState(CheckState);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (Properties.ReadOnly)
            {
                return;
            }
            base.OnClick(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            if (!Properties.AllowFocused && Parent != null)
            {
                Parent.SelectNextControl(this, true, true, true, true);
            }
            base.OnEnter(e);
        }

        public void BeginInit()
        {
            Properties.BeginInit();
        }

        public void EndInit()
        {
            Properties.EndInit();
        }
    }

    /// <summary>A push button with an appearance, an image and a border style.</summary>
    public class SimpleButton : Button
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        /// <summary>
        /// This look-and-feel object is only returned by the LookAndFeel property, and nothing in
        /// this stub reads it, so its settings do not change how the button is drawn. In
        /// DevExpress, a control's LookAndFeel chooses the skin or style it paints with.
        /// </summary>
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private BorderStyles _buttonStyle;

        public SimpleButton()
        {
            _appearance.Changed += delegate { ApplyAppearance(); };
        }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return _lookAndFeel; }
        }

        public BorderStyles ButtonStyle
        {
            get { return _buttonStyle; }
            set
            {
                _buttonStyle = value;
                FlatStyle = value == BorderStyles.Default || value == BorderStyles.Style3D ? FlatStyle.Standard : FlatStyle.Flat;
            }
        }

        public new HorzAlignment ImageAlignment
        {
            get { return ToHorz(base.ImageAlign); }
            set { base.ImageAlign = value == HorzAlignment.Near ? ContentAlignment.MiddleLeft : value == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter; }
        }

        private static HorzAlignment ToHorz(ContentAlignment alignment)
        {
            return alignment == ContentAlignment.MiddleLeft ? HorzAlignment.Near : alignment == ContentAlignment.MiddleRight ? HorzAlignment.Far : HorzAlignment.Center;
        }

        private void ApplyAppearance()
        {
            if (_appearance.Options.UseBackColor)
            {
                BackColor = _appearance.BackColor;
            }
            if (_appearance.Options.UseForeColor)
            {
                ForeColor = _appearance.ForeColor;
            }
            if (_appearance.Options.UseFont)
            {
                Font = _appearance.Font;
            }
            if (_appearance.Options.UseTextOptions)
            {
                HorzAlignment alignment = _appearance.TextOptions.HAlignment;
                TextAlign = alignment == HorzAlignment.Near ? ContentAlignment.MiddleLeft : alignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            }
        }
    }

    /// <summary>A panel with an appearance and a border style.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private BorderStyles _borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _appearance.Changed += delegate
            {
                if (_appearance.Options.UseBackColor)
                {
                    BackColor = _appearance.BackColor;
                }
                if (_appearance.Options.UseForeColor)
                {
                    ForeColor = _appearance.ForeColor;
                }
            };
        }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return _lookAndFeel; }
        }

        public new BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A group box with a caption (Text) and an appearance.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();

        public GroupControl()
        {
            _appearance.Changed += delegate
            {
                if (_appearance.Options.UseBackColor)
                {
                    BackColor = _appearance.BackColor;
                }
            };
        }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return _lookAndFeel; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A style shared by editors: AppearanceFocused is applied while an editor has the focus.</summary>
    public class StyleController : Component
    {
        /// <summary>
        /// Neither appearance in this stub is read or applied to any editor, so AppearanceFocused
        /// has no effect on focus. In DevExpress, editors whose StyleController property points to
        /// a controller take their look from it.
        /// </summary>
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private readonly AppearanceObject _appearanceFocused = new AppearanceObject();
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();

        public StyleController()
        {
        }

        public StyleController(IContainer container) : this()
        {
            container.Add(this);
        }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }

        public AppearanceObject AppearanceFocused
        {
            get { return _appearanceFocused; }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return _lookAndFeel; }
        }
    }
}
