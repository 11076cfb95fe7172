// Stand-in for DevExpress (XtraGrid.Views.Base): the base of views: grid link, update locks, events forwarded
// from the grid's display, and layout save/restore (see Utils.Serializing).
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private BaseViewInfo _viewInfo;
        private BaseViewHandler _handler;
        private int _updateCount;
        private int _selectionLock;
        private string _viewCaption = string.Empty;
        protected int fInitializeCounter;
        private bool _disposing;

        protected BaseView()
        {
            Name = string.Empty;
            PaintStyleName = "Default";
        }

        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler GotFocus;
        public event EventHandler Layout;
        public event EventHandler DataSourceChanged;

        public string Name { get; set; }
        public object Tag { get; set; }
        public string PaintStyleName { get; set; }

        public virtual string ViewCaption
        {
            get { return _viewCaption; }
            set { _viewCaption = value ?? string.Empty; }
        }

        [Browsable(false)]
        public UserLookAndFeel LookAndFeel
        {
            get { return _lookAndFeel; }
        }

        /// <summary>The registered name of this kind of view.</summary>
        protected virtual string ViewName
        {
            get { return "BaseView"; }
        }

        [Browsable(false)]
        public virtual GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                if (_gridControl == value)
                {
                    return;
                }
                GridControl old = _gridControl;
                _gridControl = value;
                if (old != null && old.ViewCollection.Contains(this))
                {
                    old.ViewCollection.Remove(this);
                }
                OnGridControlChanged(old);
            }
        }

        /// <summary>Takes the grid's data source (called when it is bound or changes).</summary>
        internal virtual void SetGridDataSource(object dataSource, string dataMember)
        {
        }

        protected virtual void OnGridControlChanged(GridControl old)
        {
        }

        /// <summary>The master view of a detail view (null for the main view).</summary>
        [Browsable(false)]
        public BaseView ParentView { get; protected set; }

        [Browsable(false)]
        public int SourceRowHandle { get; protected internal set; } = GridControl.InvalidRowHandle;

        [Browsable(false)]
        public virtual int DataRowCount
        {
            get { return 0; }
        }

        /// <summary>Layout information; made by the registrator of this kind of view.</summary>
        [Browsable(false)]
        public BaseViewInfo ViewInfo
        {
            get
            {
                if (_viewInfo == null)
                {
                    BaseInfoRegistrator info = Registrator;
                    _viewInfo = info != null ? info.CreateViewInfo(this) : new BaseViewInfo(this);
                }
                return _viewInfo;
            }
        }

        protected internal BaseViewHandler Handler
        {
            get
            {
                if (_handler == null)
                {
                    BaseInfoRegistrator info = Registrator;
                    _handler = info != null ? info.CreateHandler(this) : new BaseViewHandler(this);
                }
                return _handler;
            }
        }

        private BaseInfoRegistrator Registrator
        {
            get
            {
                InfoCollection list = _gridControl != null ? _gridControl.AvailableViews : null;
                return list != null ? list[ViewName] : null;
            }
        }

        [Browsable(false)]
        public bool IsLoading
        {
            get { return fInitializeCounter > 0 || (_gridControl != null && _gridControl.IsLoading); }
        }

        [Browsable(false)]
        public bool ViewDisposing
        {
            get { return _disposing; }
        }

        [Browsable(false)]
        public bool IsLockUpdate
        {
            get { return _updateCount > 0; }
        }

        public virtual void BeginInit()
        {
            fInitializeCounter++;
        }

        public virtual void EndInit()
        {
            if (fInitializeCounter > 0)
            {
                fInitializeCounter--;
            }
            if (fInitializeCounter == 0)
            {
                LayoutChanged();
            }
        }

        public virtual void BeginUpdate()
        {
            _updateCount++;
        }

        public virtual void EndUpdate()
        {
            if (_updateCount > 0)
            {
                _updateCount--;
            }
            if (_updateCount == 0)
            {
                LayoutChanged();
            }
        }

        public void CancelUpdate()
        {
            if (_updateCount > 0)
            {
                _updateCount--;
            }
        }

        /// <summary>Holds SelectionChanged until EndSelection.</summary>
        public virtual void BeginSelection()
        {
            _selectionLock++;
        }

        public virtual void EndSelection()
        {
            if (_selectionLock > 0)
            {
                _selectionLock--;
            }
            if (_selectionLock == 0)
            {
                OnSelectionUnlocked();
            }
        }

        internal bool IsSelectionLockedCore
        {
            get { return _selectionLock > 0; }
        }

        protected virtual void OnSelectionUnlocked()
        {
        }

        /// <summary>Shows the view's current state in the grid (unless updates are locked).</summary>
        public virtual void LayoutChanged()
        {
            if (_updateCount > 0 || fInitializeCounter > 0 || _disposing)
            {
                return;
            }
            if (_gridControl != null && _gridControl.MainView == this)
            {
                _gridControl.RefreshDisplay();
            }
            if (Layout != null)
            {
                Layout(this, EventArgs.Empty);
            }
        }

        public virtual void Invalidate()
        {
            if (_gridControl != null)
            {
                _gridControl.InvalidateDisplay();
            }
        }

        public virtual bool Focus()
        {
            if (_gridControl == null)
            {
                return false;
            }
            _gridControl.FocusedView = this;
            return _gridControl.Focus();
        }

        public virtual void SynchronizeVisual(BaseView viewSource)
        {
            if (viewSource == null || viewSource == this)
            {
                return;
            }
            PaintStyleName = viewSource.PaintStyleName;
            _lookAndFeel.Assign(viewSource.LookAndFeel);
        }

        /// <summary>
        /// Only visual settings are copied here (paint style and look-and-feel), and nothing at all
        /// is copied for SynchronizationMode.Data; DevExpress also copies the view's options and
        /// columns when synchronizing.
        /// </summary>
        public void Synchronize(BaseView viewSource, SynchronizationMode mode)
        {
            if (mode != SynchronizationMode.Data)
            {
                SynchronizeVisual(viewSource);
            }
        }

        protected virtual void RaiseDataSourceChanged()
        {
            if (DataSourceChanged != null)
            {
                DataSourceChanged(this, EventArgs.Empty);
            }
        }

        // Layout: XML written by the view (WriteLayout/ReadLayout), stored by a serializer.

        public void SaveLayoutToXml(string xmlFile)
        {
            SaveLayoutToXml(xmlFile, OptionsLayoutBase.FullLayout);
        }

        public virtual void SaveLayoutToXml(string xmlFile, OptionsLayoutBase options)
        {
            SaveLayoutCore(new XmlXtraSerializer(), xmlFile, options);
        }

        public void SaveLayoutToStream(Stream stream)
        {
            SaveLayoutToStream(stream, OptionsLayoutBase.FullLayout);
        }

        public virtual void SaveLayoutToStream(Stream stream, OptionsLayoutBase options)
        {
            SaveLayoutCore(new XmlXtraSerializer(), stream, options);
        }

        public void SaveLayoutToRegistry(string path)
        {
            SaveLayoutToRegistry(path, OptionsLayoutBase.FullLayout);
        }

        public virtual void SaveLayoutToRegistry(string path, OptionsLayoutBase options)
        {
            SaveLayoutCore(new RegistryXtraSerializer(), path, options);
        }

        public void RestoreLayoutFromXml(string xmlFile)
        {
            RestoreLayoutFromXml(xmlFile, OptionsLayoutBase.FullLayout);
        }

        public virtual void RestoreLayoutFromXml(string xmlFile, OptionsLayoutBase options)
        {
            RestoreLayoutCore(new XmlXtraSerializer(), xmlFile, options);
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            RestoreLayoutFromStream(stream, OptionsLayoutBase.FullLayout);
        }

        public virtual void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options)
        {
            RestoreLayoutCore(new XmlXtraSerializer(), stream, options);
        }

        protected virtual void SaveLayoutCore(XtraSerializer serializer, object path, OptionsLayoutBase options)
        {
            XmlDocument doc = XtraSerializer.CreateLayout("View");
            WriteLayout(doc.DocumentElement, options);
            serializer.Save(doc, path);
        }

        protected virtual void RestoreLayoutCore(XtraSerializer serializer, object path, OptionsLayoutBase options)
        {
            XmlDocument doc = serializer.Load(path);
            BeginUpdate();
            try
            {
                ReadLayout(doc.DocumentElement, options);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>Writes the view's own [XtraSerializableProperty] properties.</summary>
        protected virtual void WriteLayout(XmlElement root, OptionsLayoutBase options)
        {
            XtraSerializer.WriteValue(root, "ViewCaption", ViewCaption);
            XtraSerializer.WriteProperties(this, root);
        }

        protected virtual void ReadLayout(XmlElement root, OptionsLayoutBase options)
        {
            XmlElement caption = XtraSerializer.FindProperty(root, "ViewCaption");
            if (caption != null)
            {
                ViewCaption = (string)XtraSerializer.ReadValue(caption, typeof(string));
            }
            XtraSerializer.ReadProperties(this, root);
        }

        // Input forwarded from the grid's display.

        protected internal virtual void RaiseKeyDown(KeyEventArgs e)
        {
            if (KeyDown != null)
            {
                KeyDown(this, e);
            }
        }

        protected internal virtual void RaiseMouseDown(MouseEventArgs e)
        {
            if (MouseDown != null)
            {
                MouseDown(this, e);
            }
        }

        protected internal virtual void RaiseMouseUp(MouseEventArgs e)
        {
            if (MouseUp != null)
            {
                MouseUp(this, e);
            }
        }

        protected internal virtual void RaiseMouseMove(MouseEventArgs e)
        {
            if (MouseMove != null)
            {
                MouseMove(this, e);
            }
        }

        protected internal virtual void RaiseClick(EventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }

        protected internal virtual void RaiseDoubleClick(EventArgs e)
        {
            if (DoubleClick != null)
            {
                DoubleClick(this, e);
            }
        }

        protected internal void RaiseGotFocus(EventArgs e)
        {
            if (GotFocus != null)
            {
                GotFocus(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !_disposing)
            {
                _disposing = true;
                if (_gridControl != null)
                {
                    GridControl grid = _gridControl;
                    _gridControl = null;
                    if (grid.ViewCollection.Contains(this))
                    {
                        grid.ViewCollection.Remove(this);
                    }
                }
            }
            base.Dispose(disposing);
        }
    }
}
