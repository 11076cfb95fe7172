using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO;
using BrariVan.Core.DAO.Common;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Licensing;
using BrariVan.Core.Localization;
using BrariVan.Core.Localization.md;
using BrariVan.Core.Security;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.WinForms
{
    public class ViewManager : Component
    {
        private IViewManageable _managedControl;
        private string _viewKey;
        private ViewCollection _views = new ViewCollection();
        private IManagedView _defaultView;
        private SecurityCredentials _credentials;
        private IManagedView _lastFailedView;
        private IManagedView _lastLoadedView;
        private LinkedViewCollection _localCopies = new LinkedViewCollection();
        private bool _allowViewCaching = true;
        private int _currentTechnician;
        private bool _designer;
        private bool _finalizing;
        private bool _allowPublishing;
        private bool _needToRaiseViewAdded;
        private bool _autoLoadViews = true;
        private bool _autoSaveViews = true;
        private bool _shelveViewsAsync;
        private string _startUpViewName = string.Empty;
        private const string DeleteGridViewsInBatchSQL = "Delete from gridview where gridviewid in ({0})";
        private const string cachedViewExt = ".xml";
        private const string cacheRoot = "GridViewCache";
        private const string cacheVersionSeparator = "_";
        private int _userViewsCount;
        private int _publicViewsCount;
        private int _maxUserViewsCount = -1;
        private int _maxPublicViewsCount = -1;
        private int _failureCount;
        private const int TooManyUDViewsMessage = 4760;
        private const int TooManyUDViewsCaption = 4759;
        private const int TooManyViewsHelpId = 11;
        private static Dictionary<string, List<ViewManager>> ViewReferences =
            new Dictionary<string, List<ViewManager>>(StringComparer.CurrentCultureIgnoreCase);
        private static Dictionary<string, GridViewCollection> GridViews =
            new Dictionary<string, GridViewCollection>(StringComparer.CurrentCultureIgnoreCase);
        private static Dictionary<string, GridViewInfoCollection> GridViewInfos =
            new Dictionary<string, GridViewInfoCollection>(StringComparer.CurrentCultureIgnoreCase);
        private bool _handlingOtherInstance;
        private bool _renaming;
        private bool _shelving;
        private IContainer components;

        public ViewManager()
        {
            InitializeComponent();
        }

        public ViewManager(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        [Conditional("DEBUG")]
        private void EnableDesigner()
        {
            _designer = true;
        }

        private bool HasLocalCopy(IManagedView view)
        {
            return _localCopies.Contains(view.Id);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Gets or Sets whether the views can be published")]
        public bool AllowPublishing
        {
            get { return _allowPublishing; }
            set { _allowPublishing = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxUserViewsCount
        {
            get
            {
                if (_maxUserViewsCount == -1)
                {
                    _maxUserViewsCount = TDE.Licensing.GetItemQuantity(LicenseItemName.UserDefinedViewCount);
                }
                return _maxUserViewsCount;
            }
            set { _maxUserViewsCount = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxPublicViewsCount
        {
            get
            {
                if (_maxPublicViewsCount == -1)
                {
                    _maxPublicViewsCount = TDE.Licensing.GetItemQuantity(LicenseItemName.PublicGridViewCount);
                }
                return _maxPublicViewsCount;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IManagedView ActiveView
        {
            get
            {
                if (_managedControl == null)
                {
                    return null;
                }
                return _managedControl.ActiveView;
            }
            set
            {
                if (value == null || this.ActiveView == value)
                {
                    return;
                }
                bool hasLastLoadedView = CaptureLastLoadedView();
                if (hasLastLoadedView)
                {
                    _lastLoadedView.BeginLoad();
                    _lastLoadedView.LinkDataSource(this.ManagedControl);
                }
                ViewChangingEventArgs e = new ViewChangingEventArgs(value, this.ActiveView, true);
                RaiseViewChanging(e);
                if (!e.AllowChange && hasLastLoadedView)
                {
                    _lastLoadedView.EndLoad();
                }
                if (e.AllowChange)
                {
                    value.BeginLoad();
                    try
                    {
                        LoadLayoutXml(value);
                        try
                        {
                            _managedControl.ActiveView = value;
                            _managedControl.RefreshDataSource();
                            if (hasLastLoadedView)
                            {
                                HandlePreviousView();
                            }
                            RaiseViewChanged(new ViewEventArgs(value));
                        }
                        catch (BaseException ex)
                        {
                            LoadViewFailure(value, ex);
                        }
                    }
                    finally
                    {
                        if (hasLastLoadedView)
                        {
                            _lastLoadedView.EndLoad();
                        }
                        value.EndLoad();
                    }
                }
            }
        }

        private bool CaptureLastLoadedView()
        {
            _lastLoadedView = _managedControl.ActiveView;
            if (_lastLoadedView != null && !Views.Contains(_lastLoadedView)
                && !_lastLoadedView.IsSystemDefault)
            {
                _lastLoadedView = null;
            }
            return (_lastLoadedView != null);
        }

        private void HandlePreviousView()
        {
            _lastLoadedView.Active = false;
            if (Contains(_lastLoadedView))
            {
                if (AutoSaveViews)
                {
                    DoShelveViewAsync(_lastLoadedView);
                }
            }
            else if (_lastLoadedView.IsSystemDefault)
            {
                RemoveView(_lastLoadedView);
            }
        }

        private void LoadLayoutXml(IManagedView view)
        {
            if (view.GridViewInfo != null)
            {
                if (view.Type != ViewType.Local && _localCopies.Contains(view.Id))
                {
                    SyncSystemViewWithLocalCopy(view);
                    return;
                }
                HydrateView(view, view.GridViewInfo);
            }
        }

        private void HydrateView(IManagedView view, GridViewInfo gridViewInfo)
        {
            using (Stream gridStream = GetLayoutStream(gridViewInfo))
            {
                try
                {
                    string localName = view.Name;
                    view.CloneView(gridStream);
                    view.GridViewInfo = null;
                    view.Name = localName;
                    view.Key = _viewKey;
                }
                catch (GridException ex)
                {
                    HydrateCorruptedView(view, ex);
                }
                finally
                {
                    gridStream.Close();
                }
            }
            view.GridViewInfo = null;
        }

        private void HydrateCorruptedView(IManagedView view, GridException gridException)
        {
            view.Corrupted = true;
            view.Active = false;
            view.LastError = gridException;
        }

        [Category("Control"), Description("Gets or Sets the control for which to manage views.")]
        public IViewManageable ManagedControl
        {
            get { return _managedControl; }
            set { _managedControl = value; }
        }

        private void LoadViewFailure(IManagedView failedView, BaseException exception)
        {
            string message, caption = (GridLocalizer.Active as BrariVanGridLocalizer).GetLocalizedString(GridStringKeys.ViewFailureCaption);
            TDE.ShowErrorDialog(exception);
            if (_failureCount == 3)
            {
                ActiveView = null;
                _failureCount = 0;
            }
            else
            {
                _failureCount++;
                if (_lastFailedView != failedView && failedView.Modified)
                {
                    string viewFromStaleData = (GridLocalizer.Active as BrariVanGridLocalizer).GetLocalizedString(GridStringKeys.StaleDataOnActiveView);
                    message = String.Format(viewFromStaleData, failedView.ViewCaption);
                    TDE.ShowDialog(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    _lastFailedView = failedView;
                    failedView.Revert(true);
                    this.ActiveView = failedView;
                    _lastFailedView = null;
                    _failureCount = 0;
                }
                else
                {
                    string revertToPrevious = (GridLocalizer.Active as BrariVanGridLocalizer).GetLocalizedString(GridStringKeys.RevertToPreviousView);
                    message = String.Format(revertToPrevious, failedView.ViewCaption);
                    TDE.ShowDialog(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    if (!failedView.IsSystemDefault)
                    {
                        ActiveView = LastLoadedView();
                        _lastFailedView = null;
                        _failureCount = 0;
                    }
                }
            }
        }

        private IManagedView LastLoadedView()
        {
            if (_lastLoadedView != null)
            {
                return _lastLoadedView;
            }
            return this.DefaultView;
        }

        /// <summary>Initializes the view manager for a specific application grid identified by a unique application key.Views will be filtered based on the specified view key, the user credentials and the specified active view.</summary>
        /// <param name="activeView">The view to activate once the management control loads all possible views.</param>
        /// <param name="viewKey">The unique view identifier for a specific grid.</param>
        /// <param name="credentials">The user credentials determining the logon username.</param>
        public void Initialize(IManagedView activeView, string viewKey, SecurityCredentials credentials)
        {
            if (ManagedControl == null)
            {
                return;
            }
            _defaultView = null;
            _viewKey = viewKey;
            _credentials = credentials;
            _lastLoadedView = null;
            _lastFailedView = null;
            _views.Clear();
            _localCopies.Clear();
            if (!ViewReferences.ContainsKey(viewKey))
            {
                ViewReferences.Add(viewKey, new List<ViewManager>());
            }
            if (!ViewReferences[viewKey].Contains(this))
            {
                ViewReferences[viewKey].Add(this);
            }
            LoadViews(activeView);
            RaiseInitialized();
        }

        private void LoadViews(IManagedView useView)
        {
            IManagedView viewToLoad = null;
            _defaultView = null;
            if (useView != null)
            {
                DoAddView(useView);
            }
            else
            {
                viewToLoad = DoLoadViews();
            }
            RaiseViewsLoaded();
            if (_views.Count == 0)
            {
                this.ActiveView = DefaultView;
            }
            else
            {
                if (viewToLoad == null)
                {
                    IManagedView firstValidView = null;
                    foreach (IManagedView view in Views)
                    {
                        if (!view.Corrupted)
                        {
                            firstValidView = view;
                            if (String.IsNullOrEmpty(_startUpViewName))
                            {
                                break;
                            }
                            if (view.Name == _startUpViewName)
                            {
                                viewToLoad = view;
                                break;
                            }
                        }
                    }
                    if (viewToLoad == null)
                    {
                        viewToLoad = (firstValidView == null ? this.DefaultView : firstValidView);
                    }
                }
                this.ActiveView = viewToLoad;
            }
        }

        [DefaultValue(""),]
        public string StartUpViewName
        {
            get { return _startUpViewName; }
            set { _startUpViewName = value; }
        }

        [DefaultValue(true), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoLoadViews
        {
            get { return _autoLoadViews; }
            set { _autoLoadViews = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true)]
        public bool AutoSaveViews
        {
            get { return _autoSaveViews; }
            set { _autoSaveViews = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(false)]
        public bool ShelveViewsAsync
        {
            get { return _shelveViewsAsync; }
            set { _shelveViewsAsync = value; }
        }

        private IManagedView DoLoadViews()
        {
            IManagedView activeView = null;
            if (AutoLoadViews)
            {
                DBSession session = DBSession.OpenNew(_credentials);
                try
                {
                    using (session = session.Connect())
                    {
                        _currentTechnician = TDE.Session.ClientIdentifier;
                        if (!GridViewInfos.ContainsKey(_viewKey))
                        {
                            GridViewInfoCollection gvInfos = GridViewDAO.Instance().FindViewInfos(session, _viewKey, ViewType.Local.ToString(), _currentTechnician);
                            GridViewInfos.Add(_viewKey, gvInfos);
                            GridViews.Add(_viewKey, new GridViewCollection());
                        }
                        GridViewInfoCollection gridInfos = GridViewInfos[_viewKey];
                        if (gridInfos != null)
                        {
                            List<IManagedView> deadCopies = new List<IManagedView>();
                            foreach (GridViewInfo info in gridInfos)
                            {
                                IManagedView view = InstantiateView(info);
                                if (view != null)
                                {
                                    if (view.LinkedView != view.NewId)
                                    {
                                        if (LinkedViewExists(gridInfos, view.LinkedView))
                                        {
                                            _localCopies.Add(view);
                                            if (view.Active)
                                            {
                                                activeView = view;
                                            }
                                        }
                                        else
                                        {
                                            deadCopies.Add(view);
                                        }
                                    }
                                    else
                                    {
                                        DoAddView(view);
                                        if (view.Active)
                                        {
                                            activeView = view;
                                        }
                                    }
                                }
                            }
                            DoDeleteView(deadCopies);
                            activeView = CheckActiveViewIsLocalCopy(activeView);
                        }
                    }
                }
                finally
                {
                    if (session != null)
                    {
                        session.Close();
                    }
                }
            }
            return activeView;
        }

        private bool LinkedViewExists(GridViewInfoCollection gridInfos, int linkedViewId)
        {
            foreach (GridViewInfo info in gridInfos)
            {
                if (info.Id == linkedViewId)
                {
                    return true;
                }
            }
            return false;
        }

        private IManagedView CheckActiveViewIsLocalCopy(IManagedView activeView)
        {
            IManagedView newActiveView = activeView;
            if (activeView != null && activeView.LinkedView != activeView.NewId)
            {
                foreach (IManagedView view in Views)
                {
                    if (view.Id == activeView.LinkedView)
                    {
                        newActiveView = view;
                        break;
                    }
                }
            }
            return newActiveView;
        }

        private void SyncSystemViewWithLocalCopy(IManagedView view)
        {
            ViewType viewType = view.Type;
            IManagedView view2 = _localCopies[view.Id];
            if (view2.VersionNumber < view.VersionNumber)
            {
                _localCopies.Remove(view2);
                DoDeleteView(view2);
                HydrateView(view, view.GridViewInfo);
            }
            else
            {
                view.Active = view2.Active;
                view.BeginUpdate();
                try
                {
                    if (view2.GridViewInfo != null)
                    {
                        HydrateView(view, view2.GridViewInfo);
                    }
                    else
                    {
                        HydrateView(view, view.GridViewInfo);
                    }
                    view.Type = viewType;
                    view.LinkedView = view.NewId;
                }
                finally
                {
                    view.EndUpdate();
                }
            }
        }

        private IManagedView InstantiateView(GridViewInfo gridViewInfo)
        {
            string renderType = string.IsNullOrEmpty(gridViewInfo.RenderType) ? ViewDisplayType.Grid.ToString() : gridViewInfo.RenderType;
            ViewDisplayType displayType = (ViewDisplayType)Enum.Parse(typeof(ViewDisplayType), renderType);
            IManagedView view = ManagedControl.NewManagedView(displayType, ManagedControl);
            view.Type = (ViewType)Enum.Parse(typeof(ViewType), gridViewInfo.Type);
            view.GridViewInfo = gridViewInfo;
            view.Id = gridViewInfo.Id;
            view.ViewCaption = gridViewInfo.Name;
            view.Key = _viewKey;
            view.Active = gridViewInfo.Active;
            view.LinkedView = gridViewInfo.LinkedViewId;
            view.MetaDataId = gridViewInfo.MetaDataId;
            view.TableName = gridViewInfo.TableName;
            view.VersionNumber = gridViewInfo.Version;
            view.DisplayOrder = gridViewInfo.DisplayOrder;
            view.DisplayType = displayType;
            view.Name = gridViewInfo.Type + gridViewInfo.Name + gridViewInfo.RenderType;
            view.Module = gridViewInfo.Module == null ? String.Empty : gridViewInfo.Module;
            return view;
        }

        private Stream GetLayoutStream(GridViewInfo gridViewInfo)
        {
            if (IsViewCached(gridViewInfo))
            {
                string fileName = GetCacheFileName(gridViewInfo);
                FileStream gridStream = new FileStream(fileName, FileMode.Open,
                                                        FileAccess.ReadWrite);
                gridStream.Seek(0, SeekOrigin.Begin);
                return gridStream;
            }
            string outputFileName;
            Stream stream;
            if (_allowViewCaching)
            {
                outputFileName = GetCacheFileName(gridViewInfo);
                stream = new FileStream(outputFileName, FileMode.CreateNew, FileAccess.ReadWrite);
            }
            else
            {
                stream = new MemoryStream();
            }
            StreamWriter writer = new StreamWriter(stream);
            GridView gridView = GetGridViewFromInfo(gridViewInfo);
            writer.Write(gridView.Layout);
            writer.Flush();
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }

        private void CacheView(GridView gridView)
        {
            if (_allowViewCaching)
            {
                string outputFileName = GetCacheFileName(gridView);
                FileStream outputFile = new FileStream(outputFileName, FileMode.Create,
                                                        FileAccess.ReadWrite);
                StreamWriter writer = new StreamWriter(outputFile);
                try
                {
                    writer.Write(gridView.Layout);
                    writer.Flush();
                }
                finally
                {
                    writer.Close();
                    outputFile.Close();
                }
            }
        }

        private GridView GetGridViewFromInfo(GridViewInfo gridViewInfo)
        {
            GridView gv = GridViewFromId(gridViewInfo.Id);
            if (gv == null)
            {
                DBSession session = DBSession.OpenNew(_credentials);
                try
                {
                    using (session = session.Connect())
                    {
                        gv = GridViewDAO.Instance().Convert(session, gridViewInfo);
                        if (gv != null)
                        {
                            GridViews[_viewKey].Add(gv);
                        }
                    }
                }
                finally
                {
                    if (session != null)
                    {
                        session.Close();
                    }
                }
            }
            return gv;
        }

        private string GetCacheFileName(GridViewInfo gridViewInfo)
        {
            string version = gridViewInfo.Version.ToString();
            string id = gridViewInfo.Id.ToString();
            return GenerateFileName(version, id);
        }

        private string GetCacheFileName(GridView gridView)
        {
            string version = gridView.Version.ToString();
            string id = gridView.Id.ToString();
            return GenerateFileName(version, id);
        }

        private string GenerateFileName(string version, string id)
        {
            StringBuilder fileName = new StringBuilder();
            fileName.Append(id.ToString()).Append(cacheVersionSeparator).Append(version).
                Append(cachedViewExt);
            string cacheRoot = GetCachePath();
            if (_allowViewCaching)
            {
                if (!Directory.Exists(cacheRoot))
                {
                    Directory.CreateDirectory(cacheRoot);
                }
            }
            return Path.Combine(cacheRoot, fileName.ToString());
        }

        private string GetCachePath()
        {
            return Path.Combine(Path.Combine(TDE.ClientDataCacheRootPath, cacheRoot), _viewKey);
        }

        /// <summary>Clears all of the previously cached view layouts.</summary>
        public void ClearCache()
        {
            string baseDir = Path.Combine(TDE.ClientDataCacheRootPath, cacheRoot);
            if (Directory.Exists(baseDir))
            {
                Directory.Delete(baseDir, true);
            }
        }

        private bool IsViewCached(GridViewInfo gridViewInfo)
        {
            bool exists = File.Exists(GetCacheFileName(gridViewInfo));
            if (!exists)
            {
                string fileName = GenerateFileName((gridViewInfo.Version - 1).ToString(), gridViewInfo.Id.ToString());
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
            return exists;
        }

        private void DoPersistView(IManagedView view, MemoryStream stream, bool isViewChanged)
        {
            DBSession session = DBSession.OpenNew(_credentials);
            try
            {
                using (session = session.Connect())
                {
                    if (view.Id == view.NewId)
                    {
                        DoInsertView(view, stream, session);
                        if (_needToRaiseViewAdded)
                        {
                            if (view.LinkedView == -1)
                            {
                                RaiseViewAdded(new ViewEventArgs(view));
                            }
                        }
                    }
                    else
                    {
                        DoUpdateView(view, stream, session, isViewChanged);
                        RaiseViewModified(new ViewEventArgs(view));
                    }
                }
            }
            finally
            {
                if (session != null)
                {
                    session.Close();
                }
            }
        }

        private void DoUpdateView(IManagedView view, MemoryStream stream,
                                 DBSession session, bool isViewChanged)
        {
            stream.Seek(0, SeekOrigin.Begin);
            StreamReader reader = new StreamReader(stream);
            string layout = reader.ReadToEnd();
            int? tech = null;
            if (view.Type == ViewType.Local)
            {
                tech = _currentTechnician;
            }
            if (isViewChanged)
            {
                UpdateGridView(view, session, layout, tech);
            }
            else
            {
                UpdateGridViewInfo(view, session, tech);
            }
            session.SaveChanges();
            reader.Close();
        }

        private void UpdateGridView(IManagedView view, DBSession session, string layout, int? tech)
        {
            GridView gridView = GetGridViewFromInfo(GridViewInfoFromId(view.Id));
            session.Attach(gridView);
            if (view.Type == ViewType.Local)
            {
                gridView.Active = view.Active;
            }
            else
            {
                gridView.Active = false;
            }
            gridView.GridKey = _viewKey;
            gridView.Layout = layout;
            gridView.Name = view.ViewCaption;
            gridView.Type = view.Type.ToString();
            gridView.TechnicianId = tech;
            gridView.MetaDataId = view.MetaDataId;
            gridView.LinkedViewId = view.LinkedView;
            gridView.TableName = view.TableName;
            if (view.Type == ViewType.Shared)
            {
                view.VersionNumber += 1;
            }
            gridView.Version = view.VersionNumber;
            gridView.DisplayOrder = view.Type == ViewType.Local ? 0 : view.DisplayOrder;
            CacheView(gridView);
        }

        private void UpdateGridViewInfo(IManagedView view, DBSession session, int? tech)
        {
            GridViewInfo gridView = GridViewInfoFromId(view.Id);
            session.Attach(gridView);
            if (view.Type == ViewType.Local)
            {
                gridView.Active = view.Active;
            }
            else
            {
                gridView.Active = false;
            }
            gridView.GridKey = _viewKey;
            gridView.Name = view.ViewCaption;
            gridView.Type = view.Type.ToString();
            gridView.TechnicianId = tech;
            gridView.MetaDataId = view.MetaDataId;
            gridView.LinkedViewId = view.LinkedView;
            gridView.TableName = view.TableName;
            gridView.Version = view.VersionNumber;
            gridView.DisplayOrder = view.Type == ViewType.Local ? 0 : view.DisplayOrder;
            gridView.RenderType = view.DisplayType.ToString();
        }

        private GridView GridViewFromId(int id)
        {
            foreach (GridView gv in GridViews[_viewKey])
            {
                if (gv.Id == id)
                {
                    return gv;
                }
            }
            return null;
        }

        private GridViewInfo GridViewInfoFromId(int id)
        {
            foreach (GridViewInfo gridInfo in GridViewInfos[_viewKey])
            {
                if (gridInfo.Id == id)
                {
                    return gridInfo;
                }
            }
            return null;
        }

        private void DoInsertView(IManagedView view, MemoryStream stream, DBSession session)
        {
            stream.Seek(0, SeekOrigin.Begin);
            StreamReader reader = new StreamReader(stream);
            string layout = reader.ReadToEnd();
            int? tech = null;
            GridView gridView = new GridView();
            if (view.Type == ViewType.Local)
            {
                tech = _currentTechnician;
                gridView.Active = view.Active;
            }
            else
            {
                gridView.Active = false;
            }
            gridView.GridKey = _viewKey;
            gridView.Layout = layout;
            gridView.Name = view.ViewCaption;
            gridView.Type = view.Type.ToString();
            gridView.TechnicianId = tech;
            gridView.MetaDataId = view.MetaDataId;
            gridView.LinkedViewId = view.LinkedView;
            gridView.TableName = view.TableName;
            gridView.Version = view.VersionNumber;
            gridView.DisplayOrder = view.Type == ViewType.Local ? 0 : view.DisplayOrder;
            gridView.Module = view.Module;
            gridView.RenderType = view.DisplayType.ToString();
            gridView = GridViewDAO.Instance().CreateAndLoad(session, gridView);
            session.SaveChanges();
            GridViews[_viewKey].Add(gridView);
            view.Id = gridView.Id;
            GridViewInfos[_viewKey].Add(GridViewDAO.Instance().RetrieveInfo(session, view.Id));
            CacheView(gridView);
        }

        private void BuildDefaultView()
        {
            _defaultView = ManagedControl.BuildDefaultView();
            if (_defaultView != null)
            {
                ManagedControl.AddView(_defaultView);
                _defaultView.Key = _viewKey;
                RaiseViewAdded(new ViewEventArgs(_defaultView));
            }
        }

        /// <summary>Adds a new managed view to the manager.</summary>
        /// <param name="name">The view caption or title.</param>
        /// <param name="type">The view type.</param>
        public IManagedView AddView(string module, string name, ViewType type, ViewDisplayType displayType)
        {
            IManagedView newView = ManagedControl.NewManagedView(displayType, ManagedControl);
            newView.Type = type;
            newView.Key = _viewKey;
            newView.ViewCaption = name;
            newView.Module = module;
            if (AddView(newView))
            {
                return newView;
            }
            return null;
        }

        /// <summary>Adds a new managed view to the manager and raises the ViewAdded event.</summary>
        /// <param name="view">An instance of IManagedView that will be defined for the managed control.</param>
        public bool AddView(IManagedView view)
        {
            if (view != null && view.Key == _viewKey)
            {
                DoAddView(view);
                RaiseViewAdded(new ViewEventArgs(view));
                return true;
            }
            return false;
        }

        private void DoAddView(IManagedView view)
        {
            _views.Add(view);
            ManagedControl.AddView(view);
            if (view != null && view.Type == ViewType.Local)
            {
                _userViewsCount += 1;
            }
            else if (view != null && view.Type == ViewType.Shared)
            {
                _publicViewsCount += 1;
            }
        }

        /// <summary>Deletes a view from the view manager and raises the ViewRemoved event.</summary>
        /// <param name="view">The view to remove.</param>
        public bool RemoveView(IManagedView view)
        {
            if (view.Type == ViewType.System && !view.IsSystemDefault)
            {
                return false;
            }
            return DoRemoveView(view);
        }

        protected internal bool DoRemoveView(IManagedView view)
        {
            if (_localCopies.Contains(view.Id))
            {
                DoRemoveView(_localCopies[view.Id]);
            }
            _views.Remove(view);
            if (!_handlingOtherInstance)
            {
                DoDeleteView(view);
            }
            if (view.Type == ViewType.Local)
            {
                _userViewsCount -= 1;
            }
            else if (view.Type == ViewType.Shared)
            {
                _publicViewsCount -= 1;
            }
            RaiseViewRemoved(new ViewEventArgs(view));
            if (this.ActiveView == view)
            {
                if (_views.Count > 0)
                {
                    this.ActiveView = _views[0];
                }
                else
                {
                    this.ActiveView = DefaultView;
                }
            }
            return true;
        }

        private void DoDeleteView(IManagedView view)
        {
            if (view.Id == view.NewId)
            {
                return;
            }
            List<IManagedView> views = new List<IManagedView>();
            views.Add(view);
            DoDeleteView(views);
        }

        private void DoDeleteView(List<IManagedView> views)
        {
            if (views.Count > 0)
            {
                DBSession session = DBSession.OpenNew(_credentials);
                try
                {
                    using (session = session.Connect())
                    {
                        string viewIdList = "-1";
                        foreach (IManagedView view in views)
                        {
                            if (view.Id == view.NewId)
                            {
                                continue;
                            }
                            GridViewInfo info = GridViewInfoFromId(view.Id);
                            if (info != null)
                            {
                                viewIdList += String.Format(",{0}", view.Id);
                                for (int i = (GridViews[_viewKey]).Count - 1; i > -1; i--)
                                {
                                    if ((GridViews[_viewKey])[i].Id == view.Id)
                                    {
                                        (GridViews[_viewKey]).RemoveAt(i);
                                    }
                                }
                                DeleteCachedView(info);
                                GridViewInfos[_viewKey].Remove(info);
                            }
                        }
                        DataAccess dataAccess = DataAccessFactory.GetInstance();
                        try
                        {
                            dataAccess.BatchUpdate(session, (String.Format(DeleteGridViewsInBatchSQL, viewIdList)), typeof(GridView));
                        }
                        finally
                        {
                            if (dataAccess != null)
                            {
                                dataAccess.Dispose();
                            }
                        }
                        session.SaveChanges();
                    }
                }
                finally
                {
                    if (session != null)
                    {
                        session.Close();
                    }
                }
            }
        }

        private void DeleteCachedView(GridViewInfo gridViewInfo)
        {
            string fileName = GetCacheFileName(gridViewInfo);
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        public bool RemoveView(int index)
        {
            IManagedView view = _views[index];
            return RemoveView(view);
        }

        /// <summary>Renames the active view and raises the ViewRenamed event.</summary>
        /// <returns>True if the view was renamed.</returns>
        public bool RenameView()
        {
            return RenameView(ActiveView);
        }

        public bool RenameView(IManagedView view)
        {
            SaveAsDialog saveDialog = new SaveAsDialog();
            saveDialog.AcceptInput += new EventHandler<SaveAsEventArgs>(SaveDialogAsAcceptInput);
            saveDialog.Tag = new ViewTypeInfo(view.Type, view.DisplayType, view.Module);
            bool renamed = saveDialog.Execute(view.ViewCaption, view.Type, false) &&
                            DoRenameView(view, saveDialog.Value);
            return renamed;
        }

        protected bool DoRenameView(IManagedView view, string viewName)
        {
            _renaming = true;
            try
            {
                string originalName = view.ViewCaption;
                string originalKey;
                bool originalModified;
                try
                {
                    if (Contains(view.Module, viewName, view.Type, view.DisplayType))
                    {
                        if (!_handlingOtherInstance)
                        {
                            DoSaveViewAs(view, viewName, view.Type, false);
                        }
                        DoRemoveView(view);
                        return true;
                    }
                    originalKey = view.Module + viewName + view.Type.ToString() + view.DisplayType.ToString();
                    this._views.ChangeKey(view, originalKey);
                    originalModified = view.Modified;
                    view.ViewCaption = viewName;
                    if (!_handlingOtherInstance)
                    {
                        SaveView(view);
                    }
                    else
                    {
                        view.Modified = originalModified;
                    }
                    view.Name = view.Type.ToString() + view.ViewCaption + view.DisplayType.ToString();
                    RaiseViewRenamed(new ViewEventArgs(view));
                    return true;
                }
                catch (Exception ex)
                {
                    view.ViewCaption = originalName;
                    string originalViewKey = view.Module + view.ViewCaption + view.Type.ToString() + view.DisplayType.ToString();
                    _views.ChangeKey(view, originalViewKey);
                    throw ex;
                }
            }
            finally
            {
                _renaming = false;
            }
        }

        /// <summary>Finalizes the management of the views if and only if AutoSaveViews is true. It will attempt to save any modified views.</summary>
        public void FinalizeViews()
        {
            if (AutoSaveViews && CanFinalize)
            {
                _finalizing = true;
                try
                {
                    ShelveView();
                }
                finally
                {
                    _finalizing = false;
                }
            }
        }

        private bool CanFinalize
        {
            get
            {
                bool finalize = true;
                if (ViewReferences.ContainsKey(_viewKey))
                {
                    ViewReferences[_viewKey].Remove(this);
                    finalize = ViewReferences[_viewKey].Count == 0 ? true :
                        ActiveViewIsNotOpenInAnotherWindow();
                }
                return finalize;
            }
        }

        private bool ActiveViewIsNotOpenInAnotherWindow()
        {
            foreach (ViewManager manager in ViewReferences[_viewKey])
            {
                if (manager.ActiveView != null && this.ActiveView != null &&
                    manager.ActiveView.Id == this.ActiveView.Id)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Shelves the active view synchronously.</summary>
        public void ShelveView()
        {
            ShelveView(ActiveView);
        }

        /// <summary>Shelves the specified view synchronously.</summary>
        /// <param name="view">The view to shelve.</param>
        public void ShelveView(IManagedView view)
        {
            DoShelveView(view);
        }

        protected void DoShelveViewAsync(IManagedView view)
        {
            if (view.DisplayType == ViewDisplayType.Grid && _shelveViewsAsync)
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(DoShelveViewWork);
                worker.RunWorkerAsync(view);
            }
            else
            {
                DoShelveView(view);
            }
        }

        private void DoShelveViewWork(object sender, DoWorkEventArgs e)
        {
            IManagedView view = e.Argument as IManagedView;
            ((Control)_managedControl).Invoke(new Action<IManagedView>(DoShelveView), view);
        }

        private void DoShelveView(IManagedView view)
        {
            if (view == null || (view.IsSystemDefault && !view.Modified))
            {
                return;
            }
            if (view.Type != ViewType.Local)
            {
                ShelveLocalCopy(view);
                return;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                view.ShelveLayoutToStream(stream, OptionsLayoutBase.FullLayout);
                _shelving = true;
                try
                {
                    DoPersistView(view, stream, true);
                    stream.Close();
                }
                finally
                {
                    _shelving = false;
                }
            }
        }

        private void ShelveLocalCopy(IManagedView view)
        {
            DeleteLocalCopies(view);
            if (!_finalizing && !view.Modified)
            {
                return;
            }
            IManagedView localCopy = view.Controller.NewManagedView(view.DisplayType);
            try
            {
                localCopy.BeginUpdate();
                try
                {
                    localCopy.CloneView(view, true);
                    string localName = view.ViewCaption;
                    int i = 1;
                    while (Contains(view.Module, localName, ViewType.Local, view.DisplayType))
                    {
                        localName = view.ViewCaption + Convert.ToString(i);
                        i += 1;
                    }
                    localCopy.ViewCaption = localName;
                    localCopy.MetaDataId = view.MetaDataId;
                    localCopy.LinkedView = view.Id;
                    localCopy.Type = ViewType.Local;
                    localCopy.DisplayType = view.DisplayType;
                    localCopy.Module = view.Module;
                    localCopy.VersionNumber = view.VersionNumber;
                    if (_finalizing)
                    {
                        localCopy.Active = true;
                    }
                    foreach (ViewManager manager in ViewReferences[_viewKey])
                    {
                        manager._localCopies.Add(localCopy);
                    }
                    localCopy.Modified = view.Modified;
                }
                finally
                {
                    localCopy.EndUpdate();
                }
                using (MemoryStream localStream = new MemoryStream())
                {
                    RaiseViewShelving(new ViewEventArgs(localCopy));
                    localCopy.ShelveLayoutToStream(localStream, OptionsLayoutBase.FullLayout);
                    _shelving = true;
                    try
                    {
                        DoPersistView(localCopy, localStream, localCopy.Modified);
                        view.Controller.RemoveView(localCopy);
                    }
                    finally
                    {
                        _shelving = false;
                    }
                }
            }
            finally
            {
                IDisposable disposable = localCopy as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        private void DeleteLocalCopies(IManagedView view)
        {
            bool hasViewLocally = _localCopies.Contains(view.Id);
            if (hasViewLocally)
            {
                DoDeleteView(_localCopies[view.Id]);
                view.Controller.RemoveView(_localCopies[view.Id]);
                _localCopies.Remove(view.Id);
            }
            bool hasView;
            foreach (ViewManager manager in ViewReferences[_viewKey])
            {
                hasView = manager._localCopies.Contains(view.Id);
                if (hasView)
                {
                    DoDeleteView(manager._localCopies[view.Id]);
                    view.Controller.RemoveView(manager._localCopies[view.Id]);
                    manager._localCopies.Remove(view.Id);
                }
            }
        }

        /// <summary>Saves the specified view.</summary>
        /// <returns>Returns true if the view is saved.</returns>
        public bool SaveView(IManagedView view)
        {
            if (view.Type == ViewType.System && !_designer)
            {
                return false;
            }
            MemoryStream stream = new MemoryStream();
            if (view.Type != ViewType.System)
            {
                view.Name = view.Type.ToString() + view.ViewCaption + view.DisplayType.ToString();
            }
            view.SaveLayoutToStream(stream, OptionsLayoutBase.FullLayout);
            DoPersistView(view, stream, true);
            return true;
        }

        public bool SaveView()
        {
            return SaveView(this.ActiveView);
        }

        public bool SaveViewAs()
        {
            return SaveViewAs(this.ActiveView);
        }

        public bool SaveViewAs(IManagedView view)
        {
            return SaveViewAs(view, ViewType.Local);
        }

        public bool SaveViewAs(IManagedView view, ViewType type)
        {
            return SaveViewAs(view, type, false);
        }

        public bool SaveViewAs(IManagedView view, ViewType type, bool isCopying)
        {
            LoadLayoutXml(view);
            SaveAsDialog saveDialog = new SaveAsDialog();
            saveDialog.AcceptInput += new EventHandler<SaveAsEventArgs>(SaveDialogAsAcceptInput);
            saveDialog.Tag = new ViewTypeInfo(type, view.DisplayType, view.Module);
            string viewCaption = (type == ViewType.System) ?
                view.ViewCaption : view.DisplayText;
            if (saveDialog.Execute(viewCaption, type, AllowPublishing))
            {
                if ((saveDialog.Type == ViewType.Shared && CanAddPublicView())
                    || (saveDialog.Type == ViewType.Local && CanAddUserView()))
                {
                    return DoSaveViewAs(view, saveDialog.Value, saveDialog.Type, isCopying);
                }
            }
            return false;
        }

        public bool DoSaveViewAs(IManagedView view, string viewName, ViewType type, bool isCopying)
        {
            IManagedView newView = ViewByName(viewName, type, view.DisplayType, view.Module);
            if (newView == view)
            {
                return SaveView(view);
            }
            if (view.Type != ViewType.Local)
            {
                DeleteLocalCopies(view);
            }
            newView.BeginLoad();
            try
            {
                newView.CloneView(view, false);
                newView.Module = view.Module;
                newView.DisplayType = view.DisplayType;
                newView.MetaDataId = -1;
                if (isCopying)
                {
                    newView.Active = true;
                }
            }
            finally
            {
                newView.EndLoad();
            }
            bool success = SaveView(newView);
            if (success && !isCopying)
            {
                UpdateViewCollection(newView);
            }
            return success;
        }

        private void SaveDialogAsAcceptInput(object sender, SaveAsEventArgs e)
        {
            SaveAsDialog dialog = sender as SaveAsDialog;
            ViewTypeInfo typeInfo = (ViewTypeInfo)dialog.Tag;
            if (Contains(typeInfo.Module, e.Input, e.Type, typeInfo.DisplayType))
            {
                string message;
                string caption = (GridLocalizer.Active as BrariVanGridLocalizer).GetLocalizedString(GridStringKeys.OverwriteViewDialogTitle);
                message = (GridLocalizer.Active as BrariVanGridLocalizer).GetLocalizedString(GridStringKeys.OverwriteViewDialogPrompt);
                DialogResult overwrite = TDE.ShowDialog(message, caption,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                e.IsValid = (overwrite == DialogResult.Yes);
            }
            else
            {
                e.IsValid = !String.IsNullOrEmpty(e.Input);
            }
        }

        private void UpdateViewCollection(IManagedView newView)
        {
            IManagedView view = this.ActiveView;
            if (view != newView)
            {
                AbandonViewChanges(view, false);
                view.Active = false;
                this.ActiveView = newView;
            }
        }

        private IManagedView ViewByName(string viewName, ViewType type, ViewDisplayType displayType, string module)
        {
            IManagedView newView;
            if (Contains(module, viewName, type, displayType))
            {
                newView = this[module, viewName, type, displayType];
            }
            else
            {
                newView = AddView(module, viewName, type, displayType);
            }
            return newView;
        }

        public void AbandonViewChanges()
        {
            AbandonViewChanges(ActiveView, true);
        }

        public void AbandonViewChanges(IManagedView view, bool doRefresh)
        {
            if (view.IsSystemDefault)
            {
                DoDeleteView(view);
            }
            else
            {
                DeleteLocalCopies(view);
            }
            view.Revert(doRefresh);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ViewCollection Views
        {
            get { return _views; }
        }

        public bool Contains(string module, string viewName, ViewType type, ViewDisplayType displayType)
        {
            return _views.Contains(module + viewName + type.ToString() + displayType.ToString());
        }

        public bool Contains(IManagedView view)
        {
            return _views.Contains(view);
        }

        public IManagedView this[string module, string viewName, ViewType type, ViewDisplayType displayType]
        {
            get { return _views[module + viewName + type.ToString() + displayType.ToString()]; }
        }

        [DefaultValue(true)]
        public bool AllowViewCaching
        {
            get { return _allowViewCaching; }
            set { _allowViewCaching = value; }
        }

        /// <summary>Gets the default view</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IManagedView DefaultView
        {
            get
            {
                if (_defaultView == null)
                {
                    BuildDefaultView();
                }
                return _defaultView;
            }
            internal set { _defaultView = value; }
        }

        public void ExportView(IManagedView view, string path)
        {
            LoadLayoutXml(view);
            view.ExportView(path, OptionsLayoutBase.FullLayout);
        }

        public SecurityCredentials Credentials
        {
            get { return _credentials; }
            set { _credentials = value; }
        }

        /// <summary>Occurs when the active view is about to change.</summary>
        [Category("View"), Description("Occurs when the active view is about to change.")]
        public event EventHandler<ViewChangingEventArgs> ViewChanging;

        /// <summary>Raises the ViewChanging event.</summary>
        /// <param name="e">Event data containing the previous view and the next view.</param>
        protected virtual void RaiseViewChanging(ViewChangingEventArgs e)
        {
            EventHandler<ViewChangingEventArgs> handler = ViewChanging;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>Occurs after the active view has changed.</summary>
        [Category("View"), Description("Occurs after the active view has changed.")]
        public event EventHandler<ViewEventArgs> ViewChanged;

        /// <summary>Raises the ViewChanged event.</summary>
        /// <param name="e">The new view information.</param>
        protected virtual void RaiseViewChanged(ViewEventArgs e)
        {
            EventHandler<ViewEventArgs> handler = ViewChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>Occurs after all views have been loaded and the ActiveView has been set.</summary>
        [Description("Occurs after all views have been loaded and the ActiveView has been set.")]
        public event EventHandler Initialized;

        /// <summary>Raises the Initialized event.</summary>
        protected virtual void RaiseInitialized()
        {
            EventHandler handler = Initialized;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        #region ViewRenamed Event

        /// <summary>Occurs when a view has been renamed. Typically used to update the UI of the view name.</summary>
        [Category("View"), Description("Occurs when a view has been renamed.")]
        public event EventHandler<ViewEventArgs> ViewRenamed;

        /// <summary>Raises the ViewRenamed event.</summary>
        /// <param name="viewEventArgs">The renamed view.</param>
        protected virtual void RaiseViewRenamed(ViewEventArgs viewEventArgs)
        {
            EventHandler<ViewEventArgs> handler = ViewRenamed;
            if (handler != null)
            {
                handler(this, viewEventArgs);
            }
            if (!_handlingOtherInstance && ViewReferences.ContainsKey(_viewKey))
            {
                foreach (ViewManager manager in ViewReferences[_viewKey])
                {
                    if (manager != this)
                    {
                        manager.HandleRenamedView(viewEventArgs.View.Id, viewEventArgs.View.ViewCaption);
                    }
                }
            }
        }

        #endregion

        #region ViewModified Event

        /// <summary>Occurs after an existing view has been saved.</summary>
        [Category("View"), Description("Occurs when a new view has been added to the views collection.")]
        public event EventHandler<ViewEventArgs> ViewModified;

        /// <summary>Raises the ViewModified event.</summary>
        /// <param name="viewEventArgs">The modified view information.</param>
        protected virtual void RaiseViewModified(ViewEventArgs viewEventArgs)
        {
            if (_renaming || _shelving)
            {
                return;
            }
            EventHandler<ViewEventArgs> handler = ViewModified;
            if (handler != null)
            {
                handler(this, viewEventArgs);
            }
        }

        #endregion

        #region ViewAdded Event

        /// <summary>Occurs when a new view has been added to the views collection. Typically used to update the UI with the new view.</summary>
        [Category("View"), Description("Occurs when a new view has been added to the views collection.")]
        public event EventHandler<ViewEventArgs> ViewAdded;

        /// <summary>Raises the ViewAdded event.</summary>
        /// <param name="viewEventArgs">The new view information.</param>
        protected virtual void RaiseViewAdded(ViewEventArgs viewEventArgs)
        {
            if (viewEventArgs.View.Id == viewEventArgs.View.NewId)
            {
                _needToRaiseViewAdded = true;
                return;
            }
            EventHandler<ViewEventArgs> handler = ViewAdded;
            if (handler != null)
            {
                handler(this, viewEventArgs);
            }
            _needToRaiseViewAdded = false;
            if (!_handlingOtherInstance && ViewReferences.ContainsKey(_viewKey) &&
                (viewEventArgs.View.Id != viewEventArgs.View.NewId))
            {
                foreach (ViewManager manager in ViewReferences[_viewKey])
                {
                    if (manager != this)
                    {
                        manager.HandleAddedView(viewEventArgs.View.Id);
                    }
                }
            }
        }

        private void HandleAddedView(int id)
        {
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            _handlingOtherInstance = true;
            try
            {
                using (session = session.Connect())
                {
                    GridViewInfo info = GridViewInfoFromId(id);
                    if (info != null)
                    {
                        IManagedView view = InstantiateView(info);
                        if (view != null)
                        {
                            AddView(view);
                        }
                    }
                }
            }
            finally
            {
                if (session != null)
                {
                    session.Close();
                }
                _handlingOtherInstance = false;
            }
        }

        private void HandleRemovedView(int id)
        {
            _handlingOtherInstance = true;
            try
            {
                IManagedView view = _views.FindViewById(id);
                if (view != null)
                {
                    DoRemoveView(view);
                }
            }
            finally
            {
                _handlingOtherInstance = false;
            }
        }

        private void HandleRenamedView(int id, string viewName)
        {
            _handlingOtherInstance = true;
            try
            {
                IManagedView view = _views.FindViewById(id);
                if (view != null)
                {
                    DoRenameView(view, viewName);
                }
            }
            finally
            {
                _handlingOtherInstance = false;
            }
        }

        #endregion

        #region ViewRemoved Event

        /// <summary>Occurs after a view is removed from the views collection. Typically used to update the UI to remove the view image.</summary>
        [Category("View"), Description("Occurs after a view is removed from the views collection.")]
        public event EventHandler<ViewEventArgs> ViewRemoved;

        /// <summary>Raises the ViewRemoved event.</summary>
        /// <param name="viewEventArgs">The view that was removed.</param>
        protected virtual void RaiseViewRemoved(ViewEventArgs viewEventArgs)
        {
            EventHandler<ViewEventArgs> handler = ViewRemoved;
            if (handler != null)
            {
                handler(this, viewEventArgs);
            }
            if (!_handlingOtherInstance && ViewReferences.ContainsKey(_viewKey))
            {
                foreach (ViewManager manager in ViewReferences[_viewKey])
                {
                    if (manager != this)
                    {
                        manager.HandleRemovedView(viewEventArgs.View.Id);
                    }
                }
            }
        }

        #endregion

        /// <summary>Occurs after all stored views have been loaded and are ready to be shown.</summary>
        [Category("View"), Description("Occurs after all stored views have been loaded.")]
        public event EventHandler ViewsLoaded;

        /// <summary>Raises the ViewsLoaded event.</summary>
        protected virtual void RaiseViewsLoaded()
        {
            EventHandler handler = ViewsLoaded;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>Occurs before the view is shelved. Can be used to set the active and default properties of the view.</summary>
        [Category("View"), Description("Occurs before the view is shelved.")]
        public event EventHandler<ViewEventArgs> ViewShelving;

        protected virtual void RaiseViewShelving(ViewEventArgs viewEventArgs)
        {
            if (ViewShelving != null)
            {
                ViewShelving(this, viewEventArgs);
            }
        }

        public void ExportAllSystemViews()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fileName;
                FileStream outputFile;
                StreamWriter writer;
                DBSession session = DBSession.OpenNew(_credentials);
                try
                {
                    using (session = session.Connect())
                    {
                        GridViewCollection gvs = GridViewDAO.Instance().GetAll(session);
                        if (gvs != null)
                        {
                            foreach (GridView gv in gvs)
                            {
                                if (gv.Type == ViewType.System.ToString())
                                {
                                    fileName = String.Format("{0}\\{1}.{2}.xml", dialog.SelectedPath, gv.GridKey, gv.Name);
                                    outputFile = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                                    writer = new StreamWriter(outputFile);
                                    writer.Write(gv.Layout);
                                    writer.Flush();
                                    writer.Close();
                                }
                            }
                        }
                        TDE.ShowDialog("Export complete.", "View Management");
                    }
                }
                finally
                {
                    if (session != null)
                    {
                        session.Close();
                    }
                }
            }
            dialog.Dispose();
        }

        public bool CanAddUserView()
        {
            if (UserViewsCount >= MaxUserViewsCount)
            {
                ILocalizer localizer = Localization.GetDefaultLocalizer();
                MessageDialog.Show(String.Format(localizer.GetLabelLocalized(TooManyUDViewsMessage),
                                    (GridLocalizer.Active as BrariVanGridLocalizer).GetLocalizedString(GridStringKeys.UserDefinedView),
                                    MaxUserViewsCount),
                                    localizer.GetLabelLocalized(TooManyUDViewsCaption),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information,
                                    TooManyViewsHelpId);
                return false;
            }
            return true;
        }

        private int UserViewsCount
        {
            get { return _userViewsCount; }
        }

        public bool CanAddPublicView()
        {
            if (PulicViewsCount >= MaxPublicViewsCount)
            {
                ILocalizer localizer = Localization.GetDefaultLocalizer();
                MessageDialog.Show(String.Format(localizer.GetLabelLocalized(TooManyUDViewsMessage),
                                    (GridLocalizer.Active as BrariVanGridLocalizer).GetLocalizedString(GridStringKeys.PublishedView),
                                    MaxPublicViewsCount),
                                    localizer.GetLabelLocalized(TooManyUDViewsCaption),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information,
                                    TooManyViewsHelpId);
                return false;
            }
            return true;
        }

        private int PulicViewsCount
        {
            get { return _publicViewsCount; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (!String.IsNullOrEmpty(_viewKey))
                {
                    if (ViewReferences.ContainsKey(_viewKey) && ViewReferences[_viewKey].Contains(this))
                    {
                        ViewReferences[_viewKey].Remove(this);
                    }
                    if (ViewReferences.ContainsKey(_viewKey) && ViewReferences[_viewKey].Count == 0)
                    {
                        ViewReferences.Remove(_viewKey);
                        if (GridViewInfos.ContainsKey(_viewKey))
                        {
                            GridViewInfos[_viewKey].Clear();
                            GridViewInfos.Remove(_viewKey);
                        }
                        if (GridViews.ContainsKey(_viewKey))
                        {
                            GridViews[_viewKey].Clear();
                            GridViews.Remove(_viewKey);
                        }
                    }
                }
                while (Views.Count > 0)
                {
                    ManagedControl.RemoveView(Views[0]);
                    Views[0].DisposeView(disposing);
                    Views.RemoveAt(0);
                }
                Views.Clear();
                foreach (IManagedView view in _localCopies)
                {
                    ManagedControl.RemoveView(view);
                    view.DisposeView(disposing);
                }
                _localCopies.Clear();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }

        internal class ViewTypeInfo
        {
            private ViewType _type;
            private ViewDisplayType _displayType;
            private string _module;

            public ViewTypeInfo(ViewType type, ViewDisplayType displayType, string module)
            {
                _type = type;
                _displayType = displayType;
                _module = module;
            }

            public ViewType Type
            {
                get { return _type; }
            }
            public ViewDisplayType DisplayType
            {
                get { return _displayType; }
            }
            public string Module
            {
                get { return _module; }
            }
        }
    }
}
