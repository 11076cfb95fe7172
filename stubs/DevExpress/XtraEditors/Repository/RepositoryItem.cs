// Stand-in for DevExpress (XtraEditors.Repository): the settings object behind every editor.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of an editor. A standalone editor owns one (OwnerEdit); a grid column shares one among its cells.
    /// The editor's events are kept here and raised with the editor as sender.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private readonly AppearanceObject _appearanceFocused = new AppearanceObject();
        private readonly AppearanceObject _appearanceDisabled = new AppearanceObject();
        private readonly FormatInfo _displayFormat = new FormatInfo();
        private readonly FormatInfo _editFormat = new FormatInfo();
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private Control _ownerEdit;
        private bool _readOnly;
        private string _nullText = string.Empty;
        private int _updateCount;
        private int _initCount;

        public RepositoryItem()
        {
            AutoHeight = true;
            AllowFocused = true;
            AllowNullInput = DefaultBoolean.Default;
            EditValueChangedFiringDelay = 0;
            // Only Appearance is hooked to OnPropertiesChanged here, so changes made inside
            // AppearanceFocused or AppearanceDisabled do not refresh the owner in this stub,
            // unlike DevExpress, where appearance changes update the editor.
            _appearance.Changed += delegate { OnPropertiesChanged(); };
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event EventHandler PropertiesChanged;

        [Browsable(false)]
        public virtual string EditorTypeName
        {
            get { return "TextEdit"; }
        }

        /// <summary>The editor these settings belong to (null for a grid's shared item).</summary>
        [Browsable(false)]
        public Control OwnerEdit
        {
            get { return _ownerEdit; }
        }

        internal void SetOwnerEdit(Control edit)
        {
            _ownerEdit = edit;
        }

        public string Name { get; set; }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }

        public AppearanceObject AppearanceFocused
        {
            get { return _appearanceFocused; }
        }

        public AppearanceObject AppearanceDisabled
        {
            get { return _appearanceDisabled; }
        }

        public FormatInfo DisplayFormat
        {
            get { return _displayFormat; }
        }

        public FormatInfo EditFormat
        {
            get { return _editFormat; }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return _lookAndFeel; }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                if (_readOnly != value)
                {
                    _readOnly = value;
                    OnPropertiesChanged();
                }
            }
        }

        public string NullText
        {
            get { return _nullText; }
            set { _nullText = value ?? string.Empty; OnPropertiesChanged(); }
        }

        /// <summary>
        /// These auto-properties raise no PropertiesChanged and do not refresh the owner when set
        /// in this stub, whereas in DevExpress setting such options updates the editor.
        /// </summary>
        public DefaultBoolean AllowNullInput { get; set; }
        public bool AutoHeight { get; set; }
        public bool AllowFocused { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public int EditValueChangedFiringDelay { get; set; }
        public object Tag { get; set; }

        [Browsable(false)]
        public bool IsLoading
        {
            get { return _initCount > 0; }
        }

        [Browsable(false)]
        public bool IsLockUpdate
        {
            get { return _updateCount > 0 || _initCount > 0; }
        }

        public virtual void BeginUpdate()
        {
            _updateCount++;
        }

        public virtual void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount == 0)
            {
                OnPropertiesChanged();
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
            _initCount++;
        }

        public virtual void EndInit()
        {
            if (_initCount > 0 && --_initCount == 0)
            {
                OnPropertiesChanged();
            }
        }

        /// <summary>Tells the owner that a setting changed (once updates and init are over).</summary>
        protected virtual void OnPropertiesChanged()
        {
            if (IsLockUpdate)
            {
                return;
            }
            if (PropertiesChanged != null)
            {
                PropertiesChanged(this, EventArgs.Empty);
            }
            BaseEdit edit = _ownerEdit as BaseEdit;
            if (edit != null)
            {
                edit.RefreshFromProperties();
            }
            else if (_ownerEdit != null)
            {
                _ownerEdit.Invalidate();
            }
        }

        /// <summary>Copies the settings (not the owner, not the event handlers).</summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null)
            {
                return;
            }
            BeginUpdate();
            try
            {
                _appearance.Assign(item._appearance);
                _appearanceFocused.Assign(item._appearanceFocused);
                _appearanceDisabled.Assign(item._appearanceDisabled);
                _displayFormat.Assign(item._displayFormat);
                _editFormat.Assign(item._editFormat);
                _lookAndFeel.Assign(item._lookAndFeel);
                _readOnly = item._readOnly;
                _nullText = item._nullText;
                Name = item.Name;
                AllowNullInput = item.AllowNullInput;
                AutoHeight = item.AutoHeight;
                AllowFocused = item.AllowFocused;
                BorderStyle = item.BorderStyle;
                EditValueChangedFiringMode = item.EditValueChangedFiringMode;
                EditValueChangedFiringDelay = item.EditValueChangedFiringDelay;
                Tag = item.Tag;
                EditValueChanged = item.EditValueChanged;
                EditValueChanging = item.EditValueChanging;
                CustomDisplayText = item.CustomDisplayText;
            }
            finally
            {
                EndUpdate();
            }
        }

        public virtual RepositoryItem Clone()
        {
            RepositoryItem item = (RepositoryItem)Activator.CreateInstance(GetType());
            item.Assign(this);
            return item;
        }

        /// <summary>A new editor of this item's kind, taking a copy of these settings.</summary>
        public virtual Control CreateEditor()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            if (info == null)
            {
                return null;
            }
            Control edit = (Control)Activator.CreateInstance(info.EditorType);
            BaseEdit baseEdit = edit as BaseEdit;
            if (baseEdit != null)
            {
                baseEdit.Properties.Assign(this);
            }
            CheckEdit checkEdit = edit as CheckEdit;
            if (checkEdit != null)
            {
                checkEdit.Properties.Assign(this);
            }
            return edit;
        }

        /// <summary>The text shown for a value: the display format applied, then CustomDisplayText.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            return GetDisplayText(DisplayFormat, editValue);
        }

        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = (editValue == null || editValue == DBNull.Value) ? NullText : format.GetDisplayText(editValue);
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, text);
            RaiseCustomDisplayText(e);
            return e.DisplayText;
        }

        internal void DoRaiseEditValueChanged(EventArgs e)
        {
            RaiseEditValueChanged(e);
        }

        internal void DoRaiseEditValueChanging(ChangingEventArgs e)
        {
            RaiseEditValueChanging(e);
        }

        protected object EventSender
        {
            get { return (object)_ownerEdit ?? this; }
        }

        protected virtual void RaiseEditValueChanged(EventArgs e)
        {
            if (EditValueChanged != null)
            {
                EditValueChanged(EventSender, e);
            }
        }

        protected virtual void RaiseEditValueChanging(ChangingEventArgs e)
        {
            if (EditValueChanging != null)
            {
                EditValueChanging(EventSender, e);
            }
        }

        protected virtual void RaiseCustomDisplayText(CustomDisplayTextEventArgs e)
        {
            if (CustomDisplayText != null)
            {
                CustomDisplayText(EventSender, e);
            }
        }
    }

    /// <summary>The repository items a grid or tree holds for its columns.</summary>
    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index]
        {
            get { return (RepositoryItem)List[index]; }
        }

        public RepositoryItem this[string name]
        {
            get
            {
                foreach (RepositoryItem item in List)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }
                return null;
            }
        }

        public int Add(RepositoryItem item)
        {
            return List.Add(item);
        }

        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                if (!List.Contains(item))
                {
                    List.Add(item);
                }
            }
        }

        public bool Contains(RepositoryItem item)
        {
            return List.Contains(item);
        }

        public int IndexOf(RepositoryItem item)
        {
            return List.IndexOf(item);
        }

        public void Remove(RepositoryItem item)
        {
            List.Remove(item);
        }
    }
}
