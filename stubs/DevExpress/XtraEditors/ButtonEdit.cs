// Stand-in for DevExpress (XtraEditors): the text editor with side buttons, the drop-down editors' base,
// and the spin, date, time and colour editors.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>A text editor with the Properties.Buttons shown as small buttons docked at its right.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> _buttonControls = new List<Button>();
        private bool _buttonsHooked;

        public override string EditorTypeName
        {
            get { return "ButtonEdit"; }
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        public new ButtonEditViewInfo ViewInfo
        {
            get { return (ButtonEditViewInfo)base.ViewInfo; }
        }

        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        public event ButtonPressedEventHandler ButtonPressed
        {
            add { Properties.ButtonPressed += value; }
            remove { Properties.ButtonPressed -= value; }
        }

        internal IList<Button> ButtonControls
        {
            get { return _buttonControls; }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (!_buttonsHooked)
            {
                _buttonsHooked = true;
                Properties.Buttons.CollectionChanged += delegate { UpdateButtons(); };
            }
            UpdateButtons();
        }

        /// <summary>One child Button per visible EditorButton, right-docked in collection order.</summary>
        private void UpdateButtons()
        {
            foreach (Button old in _buttonControls)
            {
                Controls.Remove(old);
                old.Dispose();
            }
            _buttonControls.Clear();
            EditorButtonCollection buttons = Properties.Buttons;
            for (int i = buttons.Count - 1; i >= 0; i--)
            {
                EditorButton button = buttons[i];
                if (!button.Visible)
                {
                    continue;
                }
                // Each button is a child Button control docked inside the editor here, unlike
                // DevExpress, where ButtonEdit draws its buttons itself within its own bounds.
                Button control = new EditorButtonControl();
                control.Tag = button;
                control.TabStop = false;
                control.FlatStyle = FlatStyle.Flat;
                control.FlatAppearance.BorderSize = Properties.ButtonsStyle == BorderStyles.NoBorder ? 0 : 1;
                control.Dock = button.IsLeft ? DockStyle.Left : DockStyle.Right;
                control.Width = button.Width > 0 ? button.Width + 6 : Math.Max(17, TextRenderer.MeasureText(button.DisplayCaption, Font).Width + 6);
                control.Text = GetButtonText(button);
                control.Image = button.Image;
                control.Font = new Font(FontFamily.GenericSansSerif, 6.5f);
                control.Padding = Padding.Empty;
                control.Enabled = button.Enabled;
                control.Cursor = Cursors.Default;
                if (button.Appearance.Options.UseBackColor)
                {
                    control.BackColor = button.Appearance.BackColor;
                }
                control.MouseDown += OnButtonMouseDown;
                control.Click += OnButtonControlClick;
                _buttonControls.Add(control);
                Controls.Add(control);
            }
        }

        protected virtual string GetButtonText(EditorButton button)
        {
            return button.DisplayCaption;
        }

        private void OnButtonMouseDown(object sender, MouseEventArgs e)
        {
            EditorButton button = (EditorButton)((Control)sender).Tag;
            if (e.Button == MouseButtons.Left && button.Enabled && !Properties.ReadOnly)
            {
                Properties.DoRaiseButtonPressed(new ButtonPressedEventArgs(button));
                OnButtonPressed(button, e.Y < ((Control)sender).Height / 2);
            }
        }

        private void OnButtonControlClick(object sender, EventArgs e)
        {
            EditorButton button = (EditorButton)((Control)sender).Tag;
            if (button.Enabled && !Properties.ReadOnly)
            {
                PerformClick(button);
            }
        }

        /// <summary>What pressing a button does besides ButtonPressed (spin editors step their value).</summary>
        protected virtual void OnButtonPressed(EditorButton button, bool upperHalf)
        {
        }

        /// <summary>Raises ButtonClick for the button.</summary>
        public virtual void PerformClick(EditorButton button)
        {
            Properties.DoRaiseButtonClick(new ButtonPressedEventArgs(button));
        }
    }

    /// <summary>An editor button: never takes the focus from its editor.</summary>
    internal class EditorButtonControl : Button
    {
        public EditorButtonControl()
        {
            SetStyle(ControlStyles.Selectable, false);
        }
    }

    /// <summary>A button editor with a drop-down window (the PopupForm): F4 or Alt+Down or the default button opens it.</summary>
    public abstract class PopupBaseEdit : ButtonEdit, IPopupControl
    {
        private PopupBaseForm _popupForm;
        private string _autoSearchText = string.Empty;

        public new RepositoryItemPopupBase Properties
        {
            get { return (RepositoryItemPopupBase)base.Properties; }
        }

        [Browsable(false)]
        public PopupBaseForm PopupForm
        {
            get
            {
                if (_popupForm == null || _popupForm.IsDisposed)
                {
                    _popupForm = CreatePopupForm();
                }
                return _popupForm;
            }
        }

        Control IPopupControl.PopupWindow
        {
            get { return _popupForm; }
        }

        [Browsable(false)]
        public bool IsPopupOpen
        {
            get { return _popupForm != null && !_popupForm.IsDisposed && _popupForm.Visible; }
        }

        public event CancelEventHandler QueryPopUp
        {
            add { Properties.QueryPopUp += value; }
            remove { Properties.QueryPopUp -= value; }
        }

        public event EventHandler Popup
        {
            add { Properties.Popup += value; }
            remove { Properties.Popup -= value; }
        }

        public event CloseUpEventHandler CloseUp
        {
            add { Properties.CloseUp += value; }
            remove { Properties.CloseUp -= value; }
        }

        public event EventHandler Closed
        {
            add { Properties.Closed += value; }
            remove { Properties.Closed -= value; }
        }

        /// <summary>Text typed to find an item while the list is shown (lookup editors).</summary>
        [Browsable(false)]
        public string AutoSearchText
        {
            get { return _autoSearchText; }
            set
            {
                _autoSearchText = value ?? string.Empty;
                OnAutoSearchTextChanged();
            }
        }

        protected virtual void OnAutoSearchTextChanged()
        {
        }

        protected abstract PopupBaseForm CreatePopupForm();

        public virtual void ShowPopup()
        {
            if (IsPopupOpen || Properties.ReadOnly || !Enabled)
            {
                return;
            }
            CancelEventArgs e = new CancelEventArgs();
            Properties.DoRaiseQueryPopUp(e);
            if (e.Cancel)
            {
                return;
            }
            PopupBaseForm form = PopupForm;
            if (form == null)
            {
                return;
            }
            form.ShowPopupForm();
            Properties.DoRaisePopup();
        }

        public void ClosePopup()
        {
            DoClosePopup(PopupCloseMode.Normal);
        }

        public void CancelPopup()
        {
            DoClosePopup(PopupCloseMode.Cancel);
        }

        /// <summary>Closes the drop-down; unless cancelled, its result becomes EditValue (CloseUp may change that).</summary>
        public virtual void DoClosePopup(PopupCloseMode closeMode)
        {
            if (!IsPopupOpen)
            {
                return;
            }
            PopupBaseForm form = _popupForm;
            bool accept = closeMode != PopupCloseMode.Cancel && form.HasResultValue;
            CloseUpEventArgs e = new CloseUpEventArgs(accept ? form.ResultValue : EditValue, accept, closeMode);
            Properties.DoRaiseCloseUp(e);
            form.HidePopupForm();
            if (e.AcceptValue)
            {
                EditValue = e.Value;
            }
            UpdateDisplayText();
            OnPopupClosed(closeMode);
            if (CanFocus)
            {
                Focus();
            }
        }

        protected virtual void OnPopupClosed(PopupCloseMode closeMode)
        {
            AutoSearchText = string.Empty;
            Properties.DoRaiseClosed();
        }

        /// <summary>Called with the item index the typed text or the value points at, for the drop-down to show it.</summary>
        protected virtual void FindUpdatePopupSelectedItem(int itemIndex)
        {
            if (IsPopupOpen)
            {
                PopupForm.SelectItem(itemIndex);
            }
        }

        internal void DoFindUpdatePopupSelectedItem(int itemIndex)
        {
            FindUpdatePopupSelectedItem(itemIndex);
        }

        public override void PerformClick(EditorButton button)
        {
            base.PerformClick(button);
            if (button.IsDefaultButton || button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown)
            {
                if (IsPopupOpen)
                {
                    DoClosePopup(PopupCloseMode.ButtonClick);
                }
                else
                {
                    ShowPopup();
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && Properties.TextEditStyle != TextEditStyles.Standard && Properties.ShowDropDown == ShowDropDown.SingleClick && !IsPopupOpen)
            {
                ShowPopup();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!e.Handled)
            {
                if (e.KeyCode == Keys.F4 || (e.KeyCode == Keys.Down && e.Alt))
                {
                    if (IsPopupOpen)
                    {
                        ClosePopup();
                    }
                    else
                    {
                        ShowPopup();
                    }
                    e.Handled = true;
                }
                else if (IsPopupOpen)
                {
                    if (e.KeyCode == Keys.Escape)
                    {
                        CancelPopup();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Enter)
                    {
                        ClosePopup();
                        e.Handled = true;
                    }
                    else
                    {
                        PopupForm.ProcessKeyDown(e);
                    }
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>Escape and Enter go to the open popup (KeyDown), not to the form's buttons.</summary>
        protected override bool IsInputKey(Keys keyData)
        {
            return (IsPopupOpen && (keyData == Keys.Escape || keyData == Keys.Enter)) || base.IsInputKey(keyData);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (IsPopupOpen && !_popupForm.ContainsFocus)
            {
                CancelPopup();
            }
            base.OnLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _popupForm != null)
            {
                _popupForm.Dispose();
                _popupForm = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A number editor: Up/Down keys, the wheel and the button's halves step Value by Properties.Increment.</summary>
    public class BaseSpinEdit : ButtonEdit
    {
        public new RepositoryItemBaseSpinEdit Properties
        {
            get { return (RepositoryItemBaseSpinEdit)base.Properties; }
        }

        protected virtual void Spin(bool up)
        {
        }

        protected override string GetButtonText(EditorButton button)
        {
            return "\u25B4\n\u25BE";
        }

        protected override void OnButtonPressed(EditorButton button, bool upperHalf)
        {
            Spin(upperHalf);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!e.Handled && !Properties.ReadOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && e.Modifiers == Keys.None)
            {
                Spin(e.KeyCode == Keys.Up);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (Focused && !Properties.ReadOnly && e.Delta != 0)
            {
                Spin(e.Delta > 0);
            }
            base.OnMouseWheel(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            ParseEditText(Text);
            base.OnLeave(e);
        }
    }

    public class SpinEdit : BaseSpinEdit
    {
        public override string EditorTypeName
        {
            get { return "SpinEdit"; }
        }

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
        }

        public new ButtonEditViewInfo ViewInfo
        {
            get { return (ButtonEditViewInfo)base.ViewInfo; }
        }

        [Bindable(true)]
        public decimal Value
        {
            get { return EditValue == null || EditValue == DBNull.Value ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); }
            set { EditValue = Properties.Fit(value); }
        }

        public event EventHandler ValueChanged
        {
            add { EditValueChanged += value; }
            remove { EditValueChanged -= value; }
        }

        protected override bool AcceptsTypedText
        {
            get { return false; }
        }

        protected override void Spin(bool up)
        {
            Value = Value + (up ? Properties.Increment : -Properties.Increment);
        }

        protected override string GetEditText(object value)
        {
            return Properties.GetDisplayText(value);
        }

        protected override void ParseEditText(string text)
        {
            decimal number;
            if (text.Trim().Length == 0)
            {
                if (Properties.AllowNullInput == DefaultBoolean.True)
                {
                    EditValue = null;
                }
                else
                {
                    UpdateDisplayText();
                }
            }
            else if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
            {
                Value = Properties.IsFloatValue ? number : Math.Round(number);
            }
            else
            {
                DoInvalidValue("Invalid value: " + text, text);
            }
        }
    }

    /// <summary>A time editor: EditValue is a DateTime shown with Properties.EditMask; Up/Down step the minutes.</summary>
    public class TimeEdit : BaseSpinEdit
    {
        public TimeEdit()
        {
        }

        public override string EditorTypeName
        {
            get { return "TimeEdit"; }
        }

        public new RepositoryItemTimeEdit Properties
        {
            get { return (RepositoryItemTimeEdit)base.Properties; }
        }

        [Bindable(true)]
        public DateTime Time
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override bool AcceptsTypedText
        {
            get { return false; }
        }

        protected override void Spin(bool up)
        {
            DateTime time = EditValue is DateTime ? (DateTime)EditValue : DateTime.Today;
            // Each step is one minute whatever the caret position here, unlike DevExpress, whose
            // TimeEdit steps the hour, minute or second part the caret is in.
            Time = time.AddMinutes(up ? 1 : -1);
        }

        protected override void ParseEditText(string text)
        {
            DateTime time;
            if (text.Trim().Length == 0)
            {
                EditValue = null;
            }
            else if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out time))
            {
                DateTime old = EditValue is DateTime ? (DateTime)EditValue : DateTime.Today;
                EditValue = old.Date + time.TimeOfDay;
            }
            else
            {
                DoInvalidValue("Invalid time: " + text, text);
            }
        }
    }

    /// <summary>A date editor; its drop-down is a month calendar.</summary>
    public class DateEdit : PopupBaseEdit
    {
        public override string EditorTypeName
        {
            get { return "DateEdit"; }
        }

        public new RepositoryItemDateEdit Properties
        {
            get { return (RepositoryItemDateEdit)base.Properties; }
        }

        [Bindable(true)]
        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        public event EventHandler DateTimeChanged
        {
            add { EditValueChanged += value; }
            remove { EditValueChanged -= value; }
        }

        protected override bool AcceptsTypedText
        {
            get { return false; }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupDateEditForm(this);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (!IsPopupOpen)
            {
                ParseEditText(Text);
            }
            base.OnLeave(e);
        }

        protected override void ParseEditText(string text)
        {
            DateTime date;
            if (text.Trim().Length == 0)
            {
                EditValue = null;
            }
            else if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            {
                if (date < Properties.MinValue || date > Properties.MaxValue)
                {
                    DoInvalidValue("The date is out of range: " + text, text);
                }
                else
                {
                    EditValue = date;
                }
            }
            else
            {
                DoInvalidValue("Invalid date: " + text, text);
            }
        }
    }

    /// <summary>A colour editor: EditValue is a Color; its button opens the colour dialog.</summary>
    public class ColorEdit : PopupBaseEdit
    {
        public override string EditorTypeName
        {
            get { return "ColorEdit"; }
        }

        public new RepositoryItemColorEdit Properties
        {
            get { return (RepositoryItemColorEdit)base.Properties; }
        }

        [Bindable(true)]
        public Color Color
        {
            get { return EditValue is Color ? (Color)EditValue : Color.Empty; }
            set { EditValue = value; }
        }

        public event EventHandler ColorChanged
        {
            add { EditValueChanged += value; }
            remove { EditValueChanged -= value; }
        }

        protected override bool AcceptsTypedText
        {
            get { return false; }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return null;
        }

        /// <summary>Opens the system colour dialog (modal) in place of a drop-down.</summary>
        public override void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled)
            {
                return;
            }
            CancelEventArgs e = new CancelEventArgs();
            Properties.DoRaiseQueryPopUp(e);
            if (e.Cancel)
            {
                return;
            }
            // The modal system colour dialog stands in for the drop-down here, unlike DevExpress,
            // whose ColorEdit drops down a palette of custom, web and system colours; on this path
            // Popup and Closed are not raised and IsPopupOpen stays false.
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = Color;
                bool ok = dialog.ShowDialog(FindForm()) == DialogResult.OK;
                CloseUpEventArgs closeUp = new CloseUpEventArgs(ok ? dialog.Color : Color, ok, ok ? PopupCloseMode.Normal : PopupCloseMode.Cancel);
                Properties.DoRaiseCloseUp(closeUp);
                if (closeUp.AcceptValue)
                {
                    EditValue = closeUp.Value;
                }
            }
        }

        protected override void ParseEditText(string text)
        {
            Color color = Color.FromName(text.Trim());
            if (text.Trim().Length == 0)
            {
                EditValue = Color.Empty;
            }
            else if (color.IsKnownColor)
            {
                EditValue = color;
            }
        }
    }
}
