// Stand-in for DevExpress (XtraEditors.Controls): editor buttons, combo box items and lookup columns.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>A button shown at the side of a ButtonEdit.</summary>
    public class EditorButton
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private ButtonPredefines _kind;
        private string _caption = string.Empty;
        private bool _enabled = true;
        private bool _visible = true;
        private Image _image;
        private object _tag;
        private string _toolTip = string.Empty;
        private HorzAlignment _imageAlignment = HorzAlignment.Center;
        private int _width = -1;

        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            _kind = kind;
            _appearance.Changed += delegate { OnChanged(); };
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, HorzAlignment imageAlignment, Image image) : this(kind)
        {
            _caption = caption ?? string.Empty;
            _width = width;
            _enabled = enabled;
            _visible = visible;
            IsLeft = isLeft;
            _imageAlignment = imageAlignment;
            _image = image;
        }

        /// <summary>Raised when a shown setting changes.</summary>
        public event EventHandler Changed;

        internal EditorButtonCollection Collection { get; set; }

        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        public ButtonPredefines Kind
        {
            get { return _kind; }
            set { _kind = value; OnChanged(); }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? string.Empty; OnChanged(); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; OnChanged(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; OnChanged(); }
        }

        public HorzAlignment ImageAlignment
        {
            get { return _imageAlignment; }
            set { _imageAlignment = value; OnChanged(); }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; OnChanged(); }
        }

        public string ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value ?? string.Empty; OnChanged(); }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; OnChanged(); }
        }

        /// <summary>
        /// In this stub IsLeft and IsDefaultButton are plain properties: unlike the other settings,
        /// setting them raises neither Changed nor the collection's CollectionChanged. DevExpress
        /// raises Changed when IsLeft changes.
        /// </summary>
        public bool IsLeft { get; set; }
        public bool IsDefaultButton { get; set; }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }

        public virtual void Assign(EditorButton source)
        {
            _kind = source._kind;
            _caption = source._caption;
            _enabled = source._enabled;
            _visible = source._visible;
            _image = source._image;
            _tag = source._tag;
            _toolTip = source._toolTip;
            _imageAlignment = source._imageAlignment;
            _width = source._width;
            IsLeft = source.IsLeft;
            IsDefaultButton = source.IsDefaultButton;
            _appearance.Assign(source._appearance);
        }

        /// <summary>The text drawn on the button: the caption, or a sign for the predefined kinds.</summary>
        public string DisplayCaption
        {
            get
            {
                if (_caption.Length > 0 || _image != null)
                {
                    return _caption;
                }
                switch (_kind)
                {
                    case ButtonPredefines.Ellipsis: return "...";
                    case ButtonPredefines.Combo:
                    case ButtonPredefines.DropDown:
                    case ButtonPredefines.Down:
                    case ButtonPredefines.SpinDown: return "\u25BC";
                    case ButtonPredefines.Up:
                    case ButtonPredefines.SpinUp: return "\u25B2";
                    case ButtonPredefines.Close:
                    case ButtonPredefines.Delete: return "\u00D7";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "OK";
                    default: return string.Empty;
                }
            }
        }

        protected virtual void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
            if (Collection != null)
            {
                Collection.OnChanged();
            }
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;

        public EditorButton this[int index]
        {
            get { return (EditorButton)List[index]; }
        }

        public int VisibleCount
        {
            get
            {
                int count = 0;
                foreach (EditorButton button in List)
                {
                    if (button.Visible)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        public int Add(EditorButton button)
        {
            return List.Add(button);
        }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                List.Add(button);
            }
        }

        public void Insert(int index, EditorButton button)
        {
            List.Insert(index, button);
        }

        public int IndexOf(EditorButton button)
        {
            return List.IndexOf(button);
        }

        public void Remove(EditorButton button)
        {
            List.Remove(button);
        }

        public void Assign(EditorButtonCollection source)
        {
            Clear();
            foreach (EditorButton button in source)
            {
                EditorButton copy = new EditorButton();
                copy.Assign(button);
                Add(copy);
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((EditorButton)value).Collection = this;
            OnChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((EditorButton)value).Collection = null;
            OnChanged();
        }

        protected override void OnClearComplete()
        {
            OnChanged();
        }

        internal void OnChanged()
        {
            if (CollectionChanged != null)
            {
                CollectionChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>The items of a combo box editor.</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;

        public object this[int index]
        {
            get { return List[index]; }
            set { List[index] = value; }
        }

        public int Add(object item)
        {
            return List.Add(item);
        }

        public void AddRange(ICollection items)
        {
            foreach (object item in items)
            {
                List.Add(item);
            }
        }

        public void AddRange(object[] items)
        {
            AddRange((ICollection)items);
        }

        public void Insert(int index, object item)
        {
            List.Insert(index, item);
        }

        public int IndexOf(object item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(object item)
        {
            return List.Contains(item);
        }

        public void Remove(object item)
        {
            List.Remove(item);
        }

        public virtual void Assign(ComboBoxItemCollection source)
        {
            Clear();
            AddRange((ICollection)source);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            OnChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            OnChanged();
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            OnChanged();
        }

        protected override void OnClearComplete()
        {
            OnChanged();
        }

        private void OnChanged()
        {
            if (CollectionChanged != null)
            {
                CollectionChanged(this, EventArgs.Empty);
            }
        }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem()
        {
            ImageIndex = -1;
            Description = string.Empty;
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index]
        {
            get { return (ImageComboBoxItem)List[index]; }
        }

        public int Add(ImageComboBoxItem item)
        {
            return base.Add(item);
        }

        /// <summary>The item whose Value equals the given value, or null.</summary>
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (object item in List)
            {
                ImageComboBoxItem imageItem = item as ImageComboBoxItem;
                if (imageItem != null && object.Equals(imageItem.Value, value))
                {
                    return imageItem;
                }
            }
            return null;
        }
    }

    /// <summary>A column of a LookUpEdit's drop-down list.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo()
        {
            Visible = true;
            FieldName = string.Empty;
            Caption = string.Empty;
            FormatString = string.Empty;
        }

        public LookUpColumnInfo(string fieldName, string caption) : this()
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption)
        {
            Width = width;
        }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, ColumnSortOrder sortOrder) : this(fieldName, caption, width)
        {
            FormatType = formatType;
            FormatString = formatString ?? string.Empty;
            Visible = visible;
            Alignment = alignment;
            SortOrder = sortOrder;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public HorzAlignment Alignment { get; set; }
        public ColumnSortOrder SortOrder { get; set; }

        public string GetDisplayText(object value)
        {
            FormatInfo format = new FormatInfo();
            format.FormatType = FormatType;
            format.FormatString = FormatString;
            return format.GetDisplayText(value);
        }
    }

    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index]
        {
            get { return (LookUpColumnInfo)List[index]; }
        }

        public LookUpColumnInfo this[string fieldName]
        {
            get
            {
                foreach (LookUpColumnInfo column in List)
                {
                    if (column.FieldName == fieldName)
                    {
                        return column;
                    }
                }
                return null;
            }
        }

        public int VisibleCount
        {
            get
            {
                int count = 0;
                foreach (LookUpColumnInfo column in List)
                {
                    if (column.Visible)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        public int Add(LookUpColumnInfo column)
        {
            return List.Add(column);
        }

        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (LookUpColumnInfo column in columns)
            {
                List.Add(column);
            }
        }

        public int IndexOf(LookUpColumnInfo column)
        {
            return List.IndexOf(column);
        }

        public void Assign(LookUpColumnInfoCollection source)
        {
            Clear();
            foreach (LookUpColumnInfo column in source)
            {
                LookUpColumnInfo copy = new LookUpColumnInfo(column.FieldName, column.Caption, column.Width, column.FormatType, column.FormatString, column.Visible, column.Alignment, column.SortOrder);
                List.Add(copy);
            }
        }
    }
}
