// Stand-in for DevExpress (XtraEditors): the editors' common base and the plain text editors.
// An editor is a WinForms TextBox holding an EditValue; its settings (Properties) are a RepositoryItem.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The base of the value editors: EditValue is the value, Text shows Properties.GetDisplayText(EditValue).
    /// Changing EditValue raises EditValueChanging (cancelable) and EditValueChanged (kept on Properties).
    /// </summary>
    [DesignerCategory("Code")]
    public class BaseEdit : TextBox, ISupportInitialize
    {
        private RepositoryItem _properties;
        private BaseEditViewInfo _viewInfo;
        private object _editValue;
        private int _lockEditValueChanged;
        private int _updateCount;
        private bool _settingText;
        private bool _textToValue;
        private Timer _bufferTimer;
        private StyleController _styleController;
        private InvalidValueExceptionEventHandler _invalidValue;

        /// <summary>
        /// The editor is a WinForms TextBox here, so the text box's own members and events come
        /// with it, unlike DevExpress, where BaseEdit is not a TextBox.
        /// </summary>
        public BaseEdit()
        {
            DataBindings.CollectionChanged += (s, e) =>
            {
                Binding binding = e.Element as Binding;
                if (e.Action == CollectionChangeAction.Add && binding != null)
                {
                    binding.Parse += ParseEmptyValue;
                }
            };
        }

        // An empty editor (EditValue null, or DBNull as Mono's binding formats a null) writes null to a
        // property that takes it (a Nullable<T>, a reference): Mono's binding would write DBNull there.
        private static void ParseEmptyValue(object sender, ConvertEventArgs e)
        {
            if (e.Value == DBNull.Value && (!e.DesiredType.IsValueType || Nullable.GetUnderlyingType(e.DesiredType) != null))
            {
                e.Value = null;
            }
        }

        [Browsable(false)]
        public virtual string EditorTypeName
        {
            get { return "TextEdit"; }
        }

        /// <summary>The settings, created on first use from the registered kind of EditorTypeName.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get
            {
                if (_properties == null)
                {
                    EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
                    _properties = info != null ? info.CreateRepositoryItem() : new RepositoryItemTextEdit();
                    _properties.SetOwnerEdit(this);
                    RefreshFromProperties();
                }
                return _properties;
            }
        }

        [Browsable(false)]
        public BaseEditViewInfo ViewInfo
        {
            get
            {
                if (_viewInfo == null)
                {
                    EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
                    Type type = info != null && info.ViewInfoType != null ? info.ViewInfoType : typeof(TextEditViewInfo);
                    _viewInfo = (BaseEditViewInfo)Activator.CreateInstance(type, Properties);
                    _viewInfo.Edit = this;
                    _viewInfo.Appearance.Changed += delegate { ApplyAppearance(); };
                }
                return _viewInfo;
            }
        }

        public BaseEditViewInfo GetViewInfo()
        {
            return ViewInfo;
        }

        [Bindable(true), DefaultValue(null)]
        public virtual object EditValue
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
                    UpdateDisplayText();
                    return;
                }
                _editValue = e.NewValue;
                if (!_textToValue)
                {
                    UpdateDisplayText();
                }
                OnEditValueChanged();
            }
        }

        [Browsable(false)]
        public virtual string DisplayText
        {
            get { return Properties.GetDisplayText(EditValue); }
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

        public event InvalidValueExceptionEventHandler InvalidValue
        {
            add { _invalidValue += value; }
            remove { _invalidValue -= value; }
        }

        /// <summary>Colours used while the editor has the focus (AppearanceFocused).</summary>
        [DefaultValue(null)]
        public StyleController StyleController
        {
            get { return _styleController; }
            set { _styleController = value; ApplyAppearance(); }
        }

        [Browsable(false)]
        public bool IsLockUpdate
        {
            get { return _updateCount > 0; }
        }

        protected bool AllowFireEditValueChanged
        {
            get { return _lockEditValueChanged == 0; }
        }

        protected void LockEditValueChanged()
        {
            _lockEditValueChanged++;
        }

        protected void UnLockEditValueChanged()
        {
            if (_lockEditValueChanged > 0)
            {
                _lockEditValueChanged--;
            }
        }

        public virtual void BeginUpdate()
        {
            _updateCount++;
        }

        public virtual void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount == 0)
            {
                RefreshFromProperties();
            }
        }

        public virtual void CancelUpdate()
        {
            if (_updateCount > 0)
            {
                _updateCount--;
            }
        }

        public virtual void BeginInit()
        {
            Properties.BeginInit();
        }

        public virtual void EndInit()
        {
            Properties.EndInit();
        }

        /// <summary>Called after EditValue changed; raises EditValueChanged (at once, or buffered by the firing delay).</summary>
        protected virtual void OnEditValueChanged()
        {
            if (Properties.EditValueChangedFiringMode == EditValueChangedFiringMode.Buffered && Properties.EditValueChangedFiringDelay > 0)
            {
                if (_bufferTimer == null)
                {
                    _bufferTimer = new Timer();
                    _bufferTimer.Tick += delegate
                    {
                        _bufferTimer.Stop();
                        RaiseEditValueChanged();
                    };
                }
                _bufferTimer.Stop();
                _bufferTimer.Interval = Properties.EditValueChangedFiringDelay;
                _bufferTimer.Start();
                return;
            }
            RaiseEditValueChanged();
        }

        protected virtual void RaiseEditValueChanged()
        {
            if (AllowFireEditValueChanged)
            {
                Properties.DoRaiseEditValueChanged(EventArgs.Empty);
            }
        }

        protected virtual void RaiseInvalidValue(InvalidValueExceptionEventArgs e)
        {
            if (_invalidValue != null)
            {
                _invalidValue(this, e);
            }
        }

        /// <summary>Reports a value the editor can't take; ExceptionMode says what then happens.</summary>
        protected void DoInvalidValue(string errorText, object value)
        {
            InvalidValueExceptionEventArgs e = new InvalidValueExceptionEventArgs(errorText, value);
            RaiseInvalidValue(e);
            switch (e.ExceptionMode)
            {
                case ExceptionMode.DisplayError:
                case ExceptionMode.Default:
                    MessageBox.Show(e.ErrorText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    UpdateDisplayText();
                    break;
                case ExceptionMode.ThrowException:
                    throw new ArgumentException(e.ErrorText);
                case ExceptionMode.NoAction:
                    UpdateDisplayText();
                    break;
            }
        }

        /// <summary>Shows the display text of the current value.</summary>
        public virtual void UpdateDisplayText()
        {
            string text = IsHandleCreated && Focused ? GetEditText(EditValue) : Properties.GetDisplayText(EditValue);
            SetTextCore(text);
        }

        /// <summary>The text shown while the editor has the focus (the edit format for plain text editors).</summary>
        protected virtual string GetEditText(object value)
        {
            return Properties.GetDisplayText(value);
        }

        protected void SetTextCore(string text)
        {
            _settingText = true;
            try
            {
                base.Text = text ?? string.Empty;
            }
            finally
            {
                _settingText = false;
            }
        }

        protected bool IsSettingText
        {
            get { return _settingText; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (_settingText)
                {
                    base.Text = value;
                }
                else
                {
                    ParseEditText(value ?? string.Empty);
                    UpdateDisplayText();
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!_settingText && AcceptsTypedText)
            {
                _textToValue = true;
                try
                {
                    ParseEditText(base.Text);
                }
                finally
                {
                    _textToValue = false;
                }
            }
            base.OnTextChanged(e);
        }

        /// <summary>Whether typed text becomes the value while typing (plain text editors).</summary>
        protected virtual bool AcceptsTypedText
        {
            get { return true; }
        }

        /// <summary>Turns edit text into EditValue (plain text: the text itself; empty is null when NullText is shown).</summary>
        protected virtual void ParseEditText(string text)
        {
            EditValue = text;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            ApplyAppearance();
            UpdateDisplayText();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            ApplyAppearance();
            UpdateDisplayText();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ApplyAppearance();
        }

        /// <summary>Brings the control in line with Properties (read-only state, colours, font, text).</summary>
        internal void RefreshFromProperties()
        {
            if (_properties == null || _updateCount > 0)
            {
                return;
            }
            OnPropertiesChanged();
            ApplyAppearance();
            if (!_textToValue)
            {
                UpdateDisplayText();
            }
        }

        protected virtual void OnPropertiesChanged()
        {
            SetTextReadOnly(Properties.ReadOnly);
            TabStop = Properties.AllowFocused && TabStop;
            BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
        }

        /// <summary>Colours and font: the view info's overrides, then the focused style, then Properties.Appearance.</summary>
        protected virtual void ApplyAppearance()
        {
            if (_properties == null)
            {
                return;
            }
            AppearanceObject appearance = Properties.Appearance;
            bool focused = Focused && _styleController != null;
            Color back = appearance.Options.UseBackColor ? appearance.BackColor : Color.Empty;
            Color fore = appearance.Options.UseForeColor ? appearance.ForeColor : Color.Empty;
            if (focused && _styleController.AppearanceFocused.Options.UseBackColor)
            {
                back = _styleController.AppearanceFocused.BackColor;
            }
            if (focused && _styleController.AppearanceFocused.Options.UseForeColor)
            {
                fore = _styleController.AppearanceFocused.ForeColor;
            }
            if (_viewInfo != null)
            {
                if (_viewInfo.AllowOverridedState && _viewInfo.OverridedState == ObjectState.Disabled)
                {
                    back = SystemColors.Control;
                }
                if (_viewInfo.Appearance.Options.UseForeColor && !focused)
                {
                    fore = _viewInfo.Appearance.ForeColor;
                }
            }
            if (back == Color.Transparent)
            {
                back = Parent != null ? Parent.BackColor : Color.Empty;
            }
            BackColor = back;
            ForeColor = fore;
            Font = appearance.Options.UseFont ? appearance.Font : null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e is DXMouseEventArgs ? e : new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
        }

        public new bool ReadOnly
        {
            get { return Properties.ReadOnly; }
            set { Properties.ReadOnly = value; }
        }

        /// <summary>Sets the TextBox's own read-only state (typing allowed or not).</summary>
        internal void SetTextReadOnly(bool value)
        {
            base.ReadOnly = value;
        }

        private static ToolTip _toolTips;
        private string _toolTip = string.Empty;

        /// <summary>The tooltip shown over the editor.</summary>
        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value ?? string.Empty;
                if (_toolTips == null)
                {
                    // One WinForms ToolTip is shared by every editor here, unlike DevExpress,
                    // where an editor's hint is shown through a ToolTipController (the default one
                    // unless another is set).
                    _toolTips = new ToolTip();
                }
                _toolTips.SetToolTip(this, _toolTip);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_bufferTimer != null)
                {
                    _bufferTimer.Dispose();
                }
                if (_properties != null)
                {
                    _properties.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }

    public class TextEdit : BaseEdit
    {
        public override string EditorTypeName
        {
            get { return "TextEdit"; }
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RepositoryItemTextEdit p = Properties;
            // A MaxLength of 0 caps typing at 32767 characters here, unlike DevExpress, where 0
            // means no limit.
            MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            if (p.TextEditStyle != TextEditStyles.Standard)
            {
                SetTextReadOnly(true);
            }
            if (p.TextEditStyle == TextEditStyles.HideTextEditor)
            {
                PasswordChar = '\0';
            }
        }

        protected override bool AcceptsTypedText
        {
            get { return Properties.TextEditStyle == TextEditStyles.Standard; }
        }

        protected override string GetEditText(object value)
        {
            return Properties.EditFormat.IsEmpty ? base.GetEditText(value) : Properties.EditFormat.GetDisplayText(value);
        }

        public override void UpdateDisplayText()
        {
            // HideTextEditor only empties the text and keeps the text box here, unlike DevExpress,
            // where that style hides the text box and leaves just the buttons.
            if (Properties.TextEditStyle == TextEditStyles.HideTextEditor)
            {
                SetTextCore(string.Empty);
                return;
            }
            base.UpdateDisplayText();
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            WordWrap = true;
        }

        public override string EditorTypeName
        {
            get { return "MemoEdit"; }
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            ScrollBars = Properties.ScrollBars;
        }
    }

    /// <summary>A text shown as a link; a click (or Ctrl+click) raises OpenLink and starts the link by default.</summary>
    public class HyperLinkEdit : TextEdit
    {
        public HyperLinkEdit()
        {
            Cursor = Cursors.Hand;
        }

        public override string EditorTypeName
        {
            get { return "HyperLinkEdit"; }
        }

        public new RepositoryItemHyperLinkEdit Properties
        {
            get { return (RepositoryItemHyperLinkEdit)base.Properties; }
        }

        public event OpenLinkEventHandler OpenLink
        {
            add { Properties.OpenLink += value; }
            remove { Properties.OpenLink -= value; }
        }

        protected override void ApplyAppearance()
        {
            base.ApplyAppearance();
            if (!Properties.Appearance.Options.UseFont)
            {
                Font = new Font(Parent != null ? Parent.Font : DefaultFont, FontStyle.Underline);
            }
            if (!Properties.Appearance.Options.UseForeColor)
            {
                ForeColor = Color.Blue;
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            SetTextReadOnly(true);
        }

        protected override bool AcceptsTypedText
        {
            get { return false; }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && (Properties.SingleClick || ModifierKeys == Keys.Control))
            {
                ShowBrowser();
            }
        }

        /// <summary>Raises OpenLink; unless handled, starts the link with the system's handler.</summary>
        public void ShowBrowser()
        {
            OpenLinkEventArgs e = new OpenLinkEventArgs(EditValue ?? Text);
            Properties.RaiseOpenLink(e);
            if (!e.Handled && e.EditValue != null && e.EditValue.ToString().Length > 0)
            {
                try
                {
                    Process.Start(e.EditValue.ToString());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Application.ProductName);
                }
            }
        }
    }
}
