// Stand-in for DevExpress (XtraEditors.Repository): the settings of each editor kind.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int _maxLength;
        private TextEditStyles _textEditStyle;
        private string _editMask = string.Empty;

        public override string EditorTypeName
        {
            get { return "TextEdit"; }
        }

        public int MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; OnPropertiesChanged(); }
        }

        public TextEditStyles TextEditStyle
        {
            get { return _textEditStyle; }
            set { _textEditStyle = value; OnPropertiesChanged(); }
        }

        /// <summary>The format the value is shown with (a .NET format string, e.g. "N0" or "t").</summary>
        public string EditMask
        {
            get { return _editMask; }
            set { _editMask = value ?? string.Empty; OnPropertiesChanged(); }
        }

        /// <summary>
        /// In this stub EditMask only formats the shown text, and only when no display format is
        /// set; in DevExpress the mask is kept under Mask.EditMask, it restricts what can be typed,
        /// and it serves as the display format only when Mask.UseMaskAsDisplayFormat is on.
        /// </summary>
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            if (format.IsEmpty && _editMask.Length > 0 && editValue is IFormattable)
            {
                FormatInfo mask = new FormatInfo();
                mask.FormatType = FormatType.Custom;
                mask.FormatString = _editMask;
                format = mask;
            }
            return base.GetDisplayText(format, editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemTextEdit source = item as RepositoryItemTextEdit;
            if (source != null)
            {
                _maxLength = source._maxLength;
                _textEditStyle = source._textEditStyle;
                _editMask = source._editMask;
            }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars _scrollBars = ScrollBars.Vertical;

        public override string EditorTypeName
        {
            get { return "MemoEdit"; }
        }

        public ScrollBars ScrollBars
        {
            get { return _scrollBars; }
            set { _scrollBars = value; OnPropertiesChanged(); }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemMemoEdit source = item as RepositoryItemMemoEdit;
            if (source != null)
            {
                _scrollBars = source._scrollBars;
            }
        }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName
        {
            get { return "HyperLinkEdit"; }
        }

        /// <summary>True: a single click opens the link (else Ctrl+click).</summary>
        public bool SingleClick { get; set; }

        public event OpenLinkEventHandler OpenLink;

        internal void RaiseOpenLink(OpenLinkEventArgs e)
        {
            if (OpenLink != null)
            {
                OpenLink(EventSender, e);
            }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemHyperLinkEdit source = item as RepositoryItemHyperLinkEdit;
            if (source != null)
            {
                SingleClick = source.SingleClick;
                OpenLink = source.OpenLink;
            }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection _buttons = new EditorButtonCollection();
        private BorderStyles _buttonsStyle;

        private EditorButton _defaultButton;
        private int _buttonsAtInit = -1;

        public RepositoryItemButtonEdit()
        {
            _defaultButton = new EditorButton(DefaultButtonKind) { IsDefaultButton = true };
            _buttons.Add(_defaultButton);
        }

        public override void BeginInit()
        {
            if (!IsLoading)
            {
                _buttonsAtInit = _buttons.Count;
            }
            base.BeginInit();
        }

        /// <summary>Buttons added during initialization (designer code) replace the button the constructor made.</summary>
        public override void EndInit()
        {
            base.EndInit();
            if (!IsLoading && _buttonsAtInit >= 0 && _buttons.Count > _buttonsAtInit && _buttons.Count > 1 && _buttons[0] == _defaultButton)
            {
                _buttons.Remove(_defaultButton);
            }
            if (!IsLoading)
            {
                _buttonsAtInit = -1;
            }
        }

        protected virtual ButtonPredefines DefaultButtonKind
        {
            get { return ButtonPredefines.Ellipsis; }
        }

        public override string EditorTypeName
        {
            get { return "ButtonEdit"; }
        }

        public EditorButtonCollection Buttons
        {
            get { return _buttons; }
        }

        public BorderStyles ButtonsStyle
        {
            get { return _buttonsStyle; }
            set { _buttonsStyle = value; OnPropertiesChanged(); }
        }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        internal void DoRaiseButtonClick(ButtonPressedEventArgs e)
        {
            if (ButtonClick != null)
            {
                ButtonClick(EventSender, e);
            }
        }

        internal void DoRaiseButtonPressed(ButtonPressedEventArgs e)
        {
            if (ButtonPressed != null)
            {
                ButtonPressed(EventSender, e);
            }
        }

        /// <summary>Copies the settings; the buttons are copied one by one (a clone's buttons are its own).</summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemButtonEdit source = item as RepositoryItemButtonEdit;
            if (source != null)
            {
                _buttons.Assign(source._buttons);
                _buttonsStyle = source._buttonsStyle;
                ButtonClick = source.ButtonClick;
                ButtonPressed = source.ButtonPressed;
            }
        }
    }

    /// <summary>Settings of editors with a drop-down window.</summary>
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        private ShowDropDown _showDropDown = ShowDropDown.SingleClick;

        protected override ButtonPredefines DefaultButtonKind
        {
            get { return ButtonPredefines.Combo; }
        }

        public ShowDropDown ShowDropDown
        {
            get { return _showDropDown; }
            set { _showDropDown = value; }
        }

        public int PopupWidth { get; set; }

        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event EventHandler Closed;

        protected virtual void RaiseQueryPopUp(CancelEventArgs e)
        {
            if (QueryPopUp != null)
            {
                QueryPopUp(EventSender, e);
            }
        }

        internal void DoRaiseQueryPopUp(CancelEventArgs e)
        {
            RaiseQueryPopUp(e);
        }

        internal void DoRaisePopup()
        {
            if (Popup != null)
            {
                Popup(EventSender, EventArgs.Empty);
            }
        }

        internal void DoRaiseCloseUp(CloseUpEventArgs e)
        {
            if (CloseUp != null)
            {
                CloseUp(EventSender, e);
            }
        }

        internal void DoRaiseClosed()
        {
            if (Closed != null)
            {
                Closed(EventSender, EventArgs.Empty);
            }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemPopupBase source = item as RepositoryItemPopupBase;
            if (source != null)
            {
                _showDropDown = source._showDropDown;
                PopupWidth = source.PopupWidth;
                QueryPopUp = source.QueryPopUp;
                Popup = source.Popup;
                CloseUp = source.CloseUp;
                Closed = source.Closed;
            }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private readonly ComboBoxItemCollection _items;

        public RepositoryItemComboBox()
        {
            _items = CreateItemCollection();
            _items.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        protected virtual ComboBoxItemCollection CreateItemCollection()
        {
            return new ComboBoxItemCollection();
        }

        public override string EditorTypeName
        {
            get { return "ComboBoxEdit"; }
        }

        public ComboBoxItemCollection Items
        {
            get { return _items; }
        }

        public bool AutoComplete { get; set; }

        /// <summary>Raised for each item the drop-down list draws; sender is the editor.</summary>
        public event ListBoxDrawItemEventHandler DrawItem;

        public event EventHandler SelectedIndexChanged;

        internal bool HasDrawItem
        {
            get { return DrawItem != null; }
        }

        internal void DoRaiseDrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            if (DrawItem != null)
            {
                DrawItem(sender, e);
            }
        }

        internal void DoRaiseSelectedIndexChanged()
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(EventSender, EventArgs.Empty);
            }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemComboBox source = item as RepositoryItemComboBox;
            if (source != null)
            {
                _items.Assign(source._items);
                AutoComplete = source.AutoComplete;
                DrawItem = source.DrawItem;
                SelectedIndexChanged = source.SelectedIndexChanged;
            }
        }
    }

    /// <summary>A combo box whose items are value, description and image index; EditValue is the item's Value.</summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public override string EditorTypeName
        {
            get { return "ImageComboBoxEdit"; }
        }

        protected override ComboBoxItemCollection CreateItemCollection()
        {
            return new ImageComboBoxItemCollection();
        }

        public new ImageComboBoxItemCollection Items
        {
            get { return (ImageComboBoxItemCollection)base.Items; }
        }

        public ImageCollection SmallImages { get; set; }

        public HorzAlignment GlyphAlignment { get; set; }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            ImageComboBoxItem item = Items.GetItem(editValue);
            return item != null ? base.GetDisplayText(format, item.Description) : base.GetDisplayText(format, editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemImageComboBox source = item as RepositoryItemImageComboBox;
            if (source != null)
            {
                SmallImages = source.SmallImages;
                GlyphAlignment = source.GlyphAlignment;
            }
        }
    }

    /// <summary>A check box: EditValue is ValueChecked, ValueUnchecked or (when AllowGrayed) ValueGrayed.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private object _valueChecked = true;
        private object _valueUnchecked = false;
        private object _valueGrayed;

        public override string EditorTypeName
        {
            get { return "CheckEdit"; }
        }

        public object ValueChecked
        {
            get { return _valueChecked; }
            set { _valueChecked = value; OnPropertiesChanged(); }
        }

        public object ValueUnchecked
        {
            get { return _valueUnchecked; }
            set { _valueUnchecked = value; OnPropertiesChanged(); }
        }

        public object ValueGrayed
        {
            get { return _valueGrayed; }
            set { _valueGrayed = value; OnPropertiesChanged(); }
        }

        public bool AllowGrayed { get; set; }

        public string Caption { get; set; }

        public CheckState GetCheckState(object editValue)
        {
            if (object.Equals(editValue, _valueChecked) || (_valueChecked != null && editValue != null && editValue.ToString() == _valueChecked.ToString()))
            {
                return CheckState.Checked;
            }
            if (object.Equals(editValue, _valueUnchecked) || (_valueUnchecked != null && editValue != null && editValue.ToString() == _valueUnchecked.ToString()))
            {
                return CheckState.Unchecked;
            }
            return AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
        }

        public object GetValueByState(CheckState state)
        {
            return state == CheckState.Checked ? _valueChecked : state == CheckState.Unchecked ? _valueUnchecked : _valueGrayed;
        }

        /// <summary>The localized name of the state (the active Localizer's strings).</summary>
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            CheckState state = GetCheckState(editValue);
            StringId id = state == CheckState.Checked ? StringId.CheckChecked : state == CheckState.Unchecked ? StringId.CheckUnchecked : StringId.CheckIndeterminate;
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, Localizer.Active.GetLocalizedString(id));
            RaiseCustomDisplayText(e);
            return e.DisplayText;
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemCheckEdit source = item as RepositoryItemCheckEdit;
            if (source != null)
            {
                _valueChecked = source._valueChecked;
                _valueUnchecked = source._valueUnchecked;
                _valueGrayed = source._valueGrayed;
                AllowGrayed = source.AllowGrayed;
                Caption = source.Caption;
            }
        }
    }

    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
    {
        protected override ButtonPredefines DefaultButtonKind
        {
            get { return ButtonPredefines.SpinUp; }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        private decimal _increment = 1m;

        public RepositoryItemSpinEdit()
        {
            IsFloatValue = true;
        }

        public override string EditorTypeName
        {
            get { return "SpinEdit"; }
        }

        /// <summary>0 and 0 mean no limits.</summary>
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }

        public decimal Increment
        {
            get { return _increment; }
            set { _increment = value; }
        }

        public bool IsFloatValue { get; set; }

        /// <summary>The value kept within MinValue..MaxValue (when limits are set).</summary>
        public decimal Fit(decimal value)
        {
            if (MinValue != 0m || MaxValue != 0m)
            {
                value = Math.Max(MinValue, Math.Min(MaxValue, value));
            }
            return value;
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemSpinEdit source = item as RepositoryItemSpinEdit;
            if (source != null)
            {
                MinValue = source.MinValue;
                MaxValue = source.MaxValue;
                _increment = source._increment;
                IsFloatValue = source.IsFloatValue;
            }
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemBaseSpinEdit
    {
        public RepositoryItemTimeEdit()
        {
            EditMask = "T";
        }

        public override string EditorTypeName
        {
            get { return "TimeEdit"; }
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit()
        {
            MinValue = DateTime.MinValue;
            MaxValue = DateTime.MaxValue;
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "d";
            EditFormat.FormatType = FormatType.DateTime;
            EditFormat.FormatString = "d";
        }

        public override string EditorTypeName
        {
            get { return "DateEdit"; }
        }

        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemDateEdit source = item as RepositoryItemDateEdit;
            if (source != null)
            {
                MinValue = source.MinValue;
                MaxValue = source.MaxValue;
            }
        }
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName
        {
            get { return "ColorEdit"; }
        }

        public HorzAlignment ColorAlignment { get; set; }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            if (editValue is Color)
            {
                Color color = (Color)editValue;
                string name = color.IsEmpty ? string.Empty : color.IsNamedColor ? color.Name : string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}", color.R, color.G, color.B);
                return base.GetDisplayText(format, name);
            }
            return base.GetDisplayText(format, editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemColorEdit source = item as RepositoryItemColorEdit;
            if (source != null)
            {
                ColorAlignment = source.ColorAlignment;
            }
        }
    }
}
