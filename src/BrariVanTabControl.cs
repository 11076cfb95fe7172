using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using BrariVan.Application.Framework.AOM;
using BrariVan.Utility.Common;
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using BrariVan.Application.Framework.WinForms.Properties;
using BrariVan.Core.BOM;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A BrariVanTabControl wraps the DevExpress.XtraEditors.XtraTabControl and provides additional functionality.
    /// BrariVanTabPages can automatically will be added to or removed from the tab control. The user can also select which pages be displayed
    /// by right-clicking on the tab control.
    /// </summary>
    public class BrariVanTabControl : UserControl, IPersistComponentSettings
    {
        private class MenuItemComparer : IComparer
        {
            #region IComparer Members
            int IComparer.Compare(object x, object y)
            {
                BrariVanToolStripMenuItem itemx = x as BrariVanToolStripMenuItem, itemy = y as BrariVanToolStripMenuItem;
                if (itemx == null || itemy == null || itemx.Text == null || itemy.Text == null)
                    return 0;
                string itemxText = itemx.Text.TrimStart('&');
                return String.Compare(itemxText, itemy.Text.TrimStart('&'), true);
            }
            #endregion
        }

        #region Constants and constructor

        private const int UsualNumberOfAvailableTabs = 10;
        private const int PixelToRemoveFromEdgeOfControl = 1;
        private const int TabControlAllPadding = 0;


        public const int InitialTabVersion = 0;
        private const int RightPanelMenuItemMetadataId = 4736;

        /// <summary>
        /// Constructor
        /// </summary>
        public BrariVanTabControl()
        {
            InitializeComponent();
            MinimizeButtonVisible = false;
            TabSelectionMenuVisible = true;

            Padding padding = new Padding(TabControlAllPadding);
            Padding = padding;
            Margin = padding;
        }

        #endregion Constants and constructor

        #region Events

        /// <summary>
        /// Occurs when tab control has been minimized.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when tab control has been minimized")]
        public event EventHandler Minimize
        {
            add { _onMinimize += value; }
            remove { _onMinimize -= value; }
        }

        /// <summary>
        /// Occurs when tab control has been maximized.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when tab control has been maximized")]
        public event EventHandler Maximize
        {
            add { _onMaximize += value; }
            remove { _onMaximize -= value; }
        }

        /// <summary>
        /// Occurs when a page is about to be hidden or displayed.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when a tab page display status is about to change")]
        public event EventHandler<PageDisplayEventArgs> PageDisplayStatusChanging
        {
            add { _onPageDisplayStatusChanging += value; }
            remove { _onPageDisplayStatusChanging -= value; }
        }

        /// <summary>
        /// Occurs after a page has been hidden or displayed.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when a tab page display status just changed")]
        public event EventHandler<PageDisplayEventArgs> PageDisplayStatusChanged
        {
            add { _onPageDisplayStatusChanged += value; }
            remove { _onPageDisplayStatusChanged -= value; }
        }

        /// <summary>
        /// Occurs when a new tab page has been added(and/or made available) to the tab 
        /// control.
        /// </summary>
        [Category("Action")]
        [Description("Occurs under the following conditions: a tab page has been added, made available or displayed.")]
        public event EventHandler<PageEventArgs> PageAdded
        {
            add { _onPageAdded += value; }
            remove { _onPageAdded -= value; }
        }

        /// <summary>
        /// Occurs when a new tab page has been removed from the tab control.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when a tab page has been removed")]
        public event EventHandler<PageEventArgs> PageRemoved
        {
            add { _onPageRemoved += value; }
            remove { _onPageRemoved -= value; }
        }
        /// <summary>
        /// Occurs when user selects the corresponding item in the menu.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when user selects the corresponding item in the menu.")]
        public event EventHandler<PageEventArgs> ExpandCollapseRightPanel
        {
            add { _onExpandCollapse += value; }
            remove { _onExpandCollapse -= value; }
        }
        /// <summary>
        /// Occurs after the selected tab page has been changed.
        /// </summary>
        [Category("Action")]
        [Description("Fires after the selected tab page has been changed.")]
        public event TabPageChangedEventHandler SelectedPageChanged
        {
            add { _tabControl.SelectedPageChanged += value; }
            remove { _tabControl.SelectedPageChanged -= value; }
        }
        #endregion Events

        #region Properties

        /// <summary>
        /// Gets or sets the tab control's border style
        /// </summary>
        [Category("Appearance")]
        [Description("Gets or sets the tab control's border style.")]
        [Localizable(true)]
        public virtual BorderStyles TabControlBorderStyle
        {
            get { return _tabControl.BorderStyle; }
            set { _tabControl.BorderStyle = value; }
        }

        /// <summary>
        /// Gets or sets the border style of 'all' tab pages.
        /// </summary>
        [Category("Appearance")]
        [Description("Gets or sets the border style of all the tab pages.")]
        [Localizable(true)]
        public virtual BorderStyles BorderStylePage
        {
            get { return _tabControl.BorderStylePage; }
            set { _tabControl.BorderStylePage = value; }
        }

        /// <summary>
        /// Gets or sets the minimized state of the tab control
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsMinimized
        {
            get { return _isMinimized; }
            set
            {
                if (value)
                {
                    MinimizeTabControl();
                }
                else
                {
                    MaximizeTabControl();
                }

                _isMinimized = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to show the tab control's header.
        /// </summary>
        [DefaultValue(true)]
        [Category("Behavior")]
        public bool ShowTabHeader
        {
            get
            {
                return _tabControl.ShowTabHeader != DefaultBoolean.False;
            }
            set
            {
                _tabControl.ShowTabHeader = value ? DefaultBoolean.True : DefaultBoolean.False;
            }
        }

        /// <summary>
        /// Gets or sets the minimize button visible property.  
        /// Note:  If set to false causes left panel to be hidden as well.
        /// </summary>
        [Category("Behavior")]
        [Description("Defines whether the tab control will have a minimize button")]
        [DefaultValue(false)]
        public bool MinimizeButtonVisible
        {
            get { return _leftPanel.Visible; }
            set { _leftPanel.Visible = value; }
        }

        /// <summary>
        /// Gets all the tab pages available on this tab control.
        /// The available tab pages will be listed by name as menu items on the context menu of this control.
        /// </summary>
        /// <returns></returns>
        [Category("Behavior")]
        [Description("TabPages cannot be added via the designer.  Pages may be added programmatically.  For an example, see the BrariVanTabControl test projects.")]
        public Dictionary<string, BrariVanTabPage>.ValueCollection AvailableTabPages
        {
            get { return _pageNameToAvailableTabPage.Values; }
        }

        public TabPageImagePosition PageImagePosition
        {
            get
            {
                return _tabControl.PageImagePosition;
            }
            set
            {
                _tabControl.PageImagePosition = value;
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedTabPageIndex
        {
            get
            {
                return _tabControl.SelectedTabPageIndex;
            }
            set
            {
                _tabControl.SelectedTabPageIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected tab page.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public BrariVanTabPage SelectedTabPage
        {
            get { return _tabControl.SelectedTabPage as BrariVanTabPage; }
            set
            {
                if (IsPageVisible(value.Name))
                {
                    SetDisplayState(value.Name, true);
                    _tabControl.SelectedTabPage = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the tab selection menu is visible.  The tab selection menu
        /// allows the user to dynamically remove or restore pages to the tab control..
        /// </summary>
        [Category("Behavior")]
        [Description("Defines whether a context menu of available tab pages is available.")]
        [DefaultValue(true)]
        public bool TabSelectionMenuVisible
        {
            get
            {
                return _tabSelectionMenuVisible;
            }
            set
            {
                _tabSelectionMenuVisible = value;

                if (_tabSelectionMenuVisible)
                {
                    _tabControl.ContextMenuStrip = _availableTabsContextMenu;
                    _tabControl.AllowDrop = true;
                }
                else
                {
                    _tabControl.ContextMenuStrip = null;
                    _tabControl.AllowDrop = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to save this tab's settings (e.g. tab visibility, tab order, whether is minimized...) automatically.
        /// Idealy, this should always be true, (on by default).
        /// </summary>
        [Category("Behavior")]
        [Description("Defines whether the tab control saves the layout settings automatically.")]
        [DefaultValue(true)]
        public bool AutoSaveSettings
        {
            get { return _autoSaveSettings; }
            set { _autoSaveSettings = value; }
        }

        /// <summary>
        /// Gets or sets whether user settings of this tab control should be restored.
        /// </summary>
        [Category("Behavior")]
        [Description("Defines whether the tab control's layout settings should be restored.")]
        [DefaultValue(true)]
        public bool UseUserSettings
        {
            get { return _useUserSettings; }
            set { _useUserSettings = value; }
        }

        /// <summary>
        /// Gets or sets the user settings key prefix.
        /// </summary>
        [Browsable(false)]
        public string UserSettingsKey
        {
            get { return _userSettingsKey; }
            set { _userSettingsKey = value; }
        }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool HasPair 
        {
            get { return _hasPair; }
            set 
            { 
                _hasPair = value;
                OnHasPairChanged(value);
            }
        }
        #endregion Properties

        #region Public methods
        /// <summary>
        /// Adds a new tab page to the tab control. The added page will not be displayed on the tab control.
        /// To display the page call the SetDisplayState method of this tab control or use the context menu (if available).
        /// To make the page displayed all the time, use the version of overload that accepts two parameters and set the displayPage to true.
        /// </summary>
        /// <param name="page">The tab page to add.</param>
        /// <exception cref="System.ArgumentNullException">Is thrown when the passed in page is null</exception>
        /// <exception cref="System.ArgumentException">Is thrown when the name of the tab page is null, empty string,
        /// or a tab page with the same name already exists in this tab control.</exception>
        public void AddPage(BrariVanTabPage page)
        {
            AddPage(page, false);
        }

        /// <summary>
        /// Adds a new tab page to the tab control. 
        /// </summary>
        /// <param name="page">The tab page to add.</param>
        /// <param name="displayPage">If set to true the page will be displayed on the tab control.
        /// If set to true this page will always be displayed even on subsequent dialogs
        /// whereas the other form will need to set the display state by calling SetDisplayState.</param>
        /// <exception cref="System.ArgumentNullException">Is thrown when the passed in page is null</exception>
        /// <exception cref="System.ArgumentException">Is thrown when the name of the tab page is null, empty string,
        /// or a tab page with the same name already exists in this tab control.</exception>
        public void AddPage(BrariVanTabPage page, bool displayPage)
        {
            if (page == null)
            {
                throw new ArgumentNullException("The page cannot be null and must be unique");
            }

            BrariVanForm form = FindForm() as BrariVanForm;
            bool formInitialized = form != null ? form.IsInitialized : true;

            if (TabSelectionMenuVisible && UserSettings.SortedVisiblePages != null)
            {
                if (page.Version.CompareTo(UserSettings.Version) <= 0)
                {
                    if (UserSettings.SortedVisiblePages.Contains(page.Name))
                    {
                        displayPage = true;
                    }
                    else
                    {
                        displayPage = false;
                    }
                }
            }

            if (_pageNameToAvailableTabPage.ContainsKey(page.Name))
            {
                string message = String.Format(CultureInfo.InvariantCulture, "The page name must be unique.  A {0} already exits on this tab control", page.Name);
                throw new ArgumentException(message);
            }

            page.ValidationErrorIconChanged += new EventHandler(page_ValidationErrorIconChanged);
                                      
            page.TextChanged += OnTextChanged;

            BrariVanToolStripMenuItem item = new BrariVanToolStripMenuItem();
            item.CheckOnClick = true;
            item.Text = page.Text;
            item.Name = page.Name;
            
            _availableTabsContextMenu.Items.Add(item);
            _pageNameToAvailableTabPage.Add(page.Name, page);

            if (displayPage)
            {
                if (!formInitialized)
                {
                    _tabControl.Visible = false;
                }
                _tabControl.TabPages.Add(page);
                item.CheckState = CheckState.Checked;
            }
                                    
            item.CheckStateChanged += OnDisplayedPagesChanged;

            FirePageEvent(_onPageAdded, page.Name);

            if (formInitialized)
            {
                EnforcePageOrder();
            }
        }

        /// <summary>
        /// Removes a tab page from the tab control by name.  This method removes the page from the tab controls list of available pages,
        /// as well as removing the page if it is currently displayed.  
        /// 
        /// A tab page can be hidden or displayed by using the SetDisplayState method of this tab control.
        /// </summary>
        /// <param name="pageName">The name of the page to remove</param>
        /// <returns>True if the page has been removed.</returns>
        /// <exception cref="System.ArgumentException">Is thrown when the name to find is null or empty string.</exception>
        public bool RemovePage(string pageName)
        {
            ValidatePageName(pageName);
            bool success;

            BrariVanTabPage page = GetDisplayedPage(pageName);
            if (page != null)
            {
                _tabControl.TabPages.Remove(page);
            }

            BrariVanToolStripMenuItem item = GetMenuItem(pageName);

            if (item != null)
            {
                _availableTabsContextMenu.Items.Remove(item);
            }

            BrariVanTabPage availablePage = GetPage(pageName);
            if (availablePage != null)
            {
                availablePage.ValidationErrorIconChanged -= new EventHandler(page_ValidationErrorIconChanged);
                availablePage.TextChanged -= OnTextChanged;
            }
            success = _pageNameToAvailableTabPage.Remove(pageName);

            if (_onPageRemoved != null)
            {
                PageEventArgs e = new PageEventArgs(pageName);
                _onPageRemoved(this, e);
            }

            return success;
        }

        /// <summary>
        /// Sets the display state of a tab page with the supplied name to either be visible or hidden.
        /// </summary>
        /// <param name="pageName">The name of the page to find.</param>
        /// <param name="isDisplayed">When set to true the page will be displayed on the tab control.
        /// Otherwise, it will be hidden.</param>
        /// <exception cref="System.ArgumentException">Is thrown when the name to find is null or empty string.</exception>
        public void SetDisplayState(string pageName, bool isDisplayed)
        {
            SetDisplayState(pageName, isDisplayed, true);
        }
  
        /// <summary>
        /// Sets the display state of a tab page with the supplied name to either be visible or hidden.
        /// </summary>
        /// <param name="pageName">The name of the page to find.</param>
        /// <param name="isDisplayed">When set to true the page will be displayed on the tab control.
        /// Otherwise, it will be hidden.</param>
        /// <param name="forceLoad"></param>
        /// <exception cref="System.ArgumentException">Is thrown when the name to find is null or empty string.</exception>
        public void SetDisplayState(string pageName, bool isDisplayed, bool forceLoad)
        {
            ValidatePageName(pageName);
            
            if (_onPageDisplayStatusChanging != null) 
            {
                PageDisplayEventArgs e = new PageDisplayEventArgs(pageName, isDisplayed);
                _onPageDisplayStatusChanging(this, e);
            }
 	        
            BrariVanTabPage page = GetDisplayedPage(pageName);

            if (isDisplayed && page == null)
            {
                BrariVanTabPage pageToAdd = _pageNameToAvailableTabPage[pageName];
                _tabControl.TabPages.Add(pageToAdd);

                if (forceLoad)
                {
                    _tabControl.SelectedTabPage = pageToAdd;
                }
            }
            else if (!isDisplayed && page != null)
            {
                _tabControl.TabPages.Remove(_pageNameToAvailableTabPage[pageName]);
            }

            SetMenuOptionSelectionState(pageName, isDisplayed);

            if (_onPageDisplayStatusChanged != null)
            {
                PageDisplayEventArgs e = new PageDisplayEventArgs(pageName, isDisplayed);
                _onPageDisplayStatusChanged(this, e);
            }
        }

        /// <summary>
        /// Gets a reference to the tab page by name.
        /// </summary>
        /// <param name="pageName">The name of the page to find.</param>
        /// <returns>A reference to the page or null if the page was not found.</returns>
        /// <exception cref="System.ArgumentException">Is thrown when the name to get is null or empty string..</exception>
        public BrariVanTabPage GetPage(string pageName)
        {
            ValidatePageName(pageName);
            if (_pageNameToAvailableTabPage.ContainsKey(pageName))
            {
                return _pageNameToAvailableTabPage[pageName];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets a reference to a tab page that is currently displayed by name.
        /// </summary>
        /// <param name="pageName">The name of the page to find.</param>
        /// <returns>A reference to the page or null if the page was not found.</returns>
        /// <exception cref="System.ArgumentException">Is thrown when the name to get is null or empty string..</exception>
        public BrariVanTabPage GetDisplayedPage(string pageName)
        {
            ValidatePageName(pageName);

            foreach (BrariVanTabPage page in _tabControl.TabPages)
            {
                if (string.Compare(page.Name, pageName, true, CultureInfo.InvariantCulture) == 0)
                {
                    return page;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets if the page is visible
        /// </summary>
        /// <param name="pageName">Name of the page.</param>
        /// <returns>True if the page is displayed; otherwise false</returns>
        public bool IsPageVisible(string pageName)
        {
            return !(GetDisplayedPage(pageName) == null);
        }

        /// <summary>
        /// Pushes the minimize maximize button
        /// </summary>
        public void ClickMinimizeMaximizeButton()
        {
            this.OnMinimizeAndMaximizeButtonClick(this, new EventArgs());
        }

        /// <summary>
        /// Moves the page to the specified tabOrder
        /// </summary>
        /// <param name="newPosition">The new position.</param>
        /// <param name="page">The specified page.</param>
        public void MovePage(int newPosition, BrariVanTabPage page)
        {
            _tabControl.TabPages.Move(newPosition, page);
        }

        /// <summary>
        /// Return the tab control's menu.
        /// </summary>
        /// <returns></returns>
        public BrariVanContextMenuStrip GetTabMenu()
        {
            InitContextMenu();
            return _availableTabsContextMenu;
        }
        #endregion Public methods

        #region Protected methods

        #region IPersistComponentSettings members
        /// <summary>
        /// Loads the minimized state of the tab control
        /// </summary>
        public void LoadComponentSettings()
        {
            LoadComponentSettings(false);
        }
        
        /// <summary>
        /// Loads the minimized state of the tab control
        /// </summary>
        /// <param name="forceLoad">IF set to <value>true</value>, the settings will be forcibly reloaded.</param>
        public void LoadComponentSettings(bool forceLoad)
        {
            if (forceLoad)
            {
                _userSettingLoaded = false;
                _userSettings = null;
            }

            if (!_userSettingLoaded && TDE.IsRunning)
            {
                IsMinimized = UserSettings.IsMinimized;
                _userSettingLoaded = true;   
            }
        }

        /// <summary>
        /// Saves control settings
        /// </summary>
        /// <param name="forceSave">IF set to <value>true</value>, the settings will be forcibly saved.</param>
        public void SaveComponentSettings(bool forceSave)
        {
            if (forceSave)
            {
                _userSettings = null;
            }

            if (!DesignMode)
            {
                if (AutoSaveSettings || forceSave)
                {
                    UserSettings.IsMinimized = IsMinimized;

                    if (TabSelectionMenuVisible)
                    {
                        if (UserSettings.SortedVisiblePages == null)
                        {
                            UserSettings.SortedVisiblePages = new StringCollection();
                        }
                        UserSettings.SortedVisiblePages.Clear();

                        foreach (BrariVanTabPage page in _tabControl.TabPages)
                        {
                            UserSettings.SortedVisiblePages.Add(page.Name);
                        }
                    }

                    if (_tabControl.TabPages.Count > 0 && _tabControl.SelectedTabPage != null)
                    {
                        UserSettings.SelectedTabPage = _tabControl.SelectedTabPage.Name;
                    }
                    else
                    {
                        UserSettings.SelectedTabPage = null;
                    }

                    UserSettings.Version = GetHighestTabControlItemVersion();
                    UserSettings.Save();
                }
            }            
        }

        /// <summary>
        /// Saves the minimized state of the tab control
        /// </summary>
        public void SaveComponentSettings()
        {
            SaveComponentSettings(false);
        }
        
	    /// <summary>
	    /// Resets the settings
	    /// </summary>
	    public void ResetComponentSettings()
        {
            UserSettings.Reset();
        }

        /// <summary>
        /// Turns on or off automatically saving settings when the screen is closed.
        /// The default is true
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SaveSettings
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Used for persisting the state of a screen.  This key will get written to the user.config
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SettingsKey
        {
            get
            {
                return UserSettings.SettingsKey;
            }
            set
            {
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Raises the <see cref="OnCreateControl"/> event of the BrariVanTabControl
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            BrariVanForm form = this.FindForm() as BrariVanForm;

            if (form != null)
            {
                if (form.IsInitialized)
                {
                    EnforcePageOrder();
                    _tabControl.Visible = Visible;
                    CreatePagesWithDefaultValues(form as BrariVanDetailWindow);
                }
                else
                {
                    form.Initialized += new EventHandler(parentForm_Initialized);
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="OnHandleDestroyed"/> event of the BrariVanTabControl
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            BrariVanForm form = this.FindForm() as BrariVanForm;

            if (form != null)
            {
                form.Initialized -= new EventHandler(parentForm_Initialized);
            }
            base.OnHandleDestroyed(e);
        }

        private void parentForm_Initialized(object sender, EventArgs e)
        {
            EnforcePageOrder();
            _tabControl.Visible = Visible;
            CreatePagesWithDefaultValues(sender as BrariVanDetailWindow);
        }

        /// <summary>
        /// Handles the ValidationErrorIconChanged event of the page control on the BrariVanTabControl
        /// </summary>
        private void page_ValidationErrorIconChanged(object sender, EventArgs e)
        {
            BrariVanTabPage page = (BrariVanTabPage)sender;
            BrariVanToolStripMenuItem item = GetMenuItem(page.Name);

            if (item != null)
            {
                item.Image = page.Image;
            }
        }

        private void CreatePagesWithDefaultValues(BrariVanDetailWindow detailWindow)
        {
            if (detailWindow != null && detailWindow.EditableObjectChangeType == EditableObjectChangeType.Editing)
            {
                foreach (BrariVanTabPage page in _tabControl.TabPages)
                {
                    if (TabPageContainsControlsWithDefaultValues(page))
                    {
                        if (!page.Visible)
                        {
                            page.SuspendLayout();
                            try
                            {
                                page.Visible = true;
                                page.Visible = false;
                            }
                            finally
                            {
                                page.ResumeLayout();
                            }
                        }
                        else
                        {
                            detailWindow.SetControlDefaults(page.PageContent as IMetadataContainable);
                        }
                    }
                }
            }
        }

        private static bool TabPageContainsControlsWithDefaultValues(BrariVanTabPage page)
        {
            return ContainsControlsWithDefaultValues(page.PageContent as IMetadataContainable);
        }

        private static bool ContainsControlsWithDefaultValues(IMetadataContainable container)
        {
            bool contains = false;
            if (container != null)
            {
                foreach (Metadata metadataItem in container.MetadataIds)
                {
                    if (metadataItem.ThisComponent is IMetadataContainable && ContainsControlsWithDefaultValues((IMetadataContainable)metadataItem.ThisComponent))
                    {
                        contains = true;
                        break;
                    }
                    if (metadataItem.ThisComponent is IDefaultValue && !String.IsNullOrEmpty(((IDefaultValue)metadataItem.ThisComponent).DefaultValue))
                    {
                        contains = true;
                        break;
                    }
                }
            }
            return contains;
        }

        private void FirePageEvent(EventHandler<PageEventArgs> eventToFire, string pageName)
        {
            if (eventToFire != null)
            {
                PageEventArgs e = new PageEventArgs(pageName);
                eventToFire(this, e);
            }
        }

        /// <summary>
        /// Saves all settings involved with minimizing the tab control
        /// </summary>
        private void MinimizeTabControl()
        {
            if (MinimizeButtonVisible)
            {
                if (!IsMinimized)
                {
                    _tabControl.Visible = false;
                    Size = new Size(Size.Width - _tabControl.Size.Width, Size.Height);

                    if (_onMinimize != null)
                    {
                        EventArgs e = new EventArgs();
                        _onMinimize(this, e);
                    }
                }
            }
        }

        /// <summary>
        /// Saves all settings involving with maximizing the tab control
        /// </summary>
        internal void MaximizeTabControl()
        {
            if (MinimizeButtonVisible)
            {
                if (IsMinimized)
                {
                    Size = new Size(Size.Width + _tabControl.Size.Width, Size.Height);
                    _tabControl.Visible = true;

                    if (_onMaximize != null)
                    {
                        EventArgs e = new EventArgs();
                        _onMaximize(this, e);
                    }
                }
            }
        }

        private BrariVanToolStripMenuItem GetMenuItem(string name)
        {
            foreach (ToolStripItem item in _availableTabsContextMenu.Items)
            {
                if (item is BrariVanToolStripMenuItem)
                {
                    BrariVanToolStripMenuItem menuItem = item as BrariVanToolStripMenuItem;
                    if (string.Compare(menuItem.Name, name, true, CultureInfo.InvariantCulture) == 0)
                    {
                        return menuItem;
                    }
                }
            }

            return null;
        }

        private void SetMenuOptionSelectionState(string menuOptionName, bool isChecked)
        {
            BrariVanToolStripMenuItem menuItem = GetMenuItem(menuOptionName);
            if (menuItem != null)
            {
                if (menuItem.Checked != isChecked)
                {
                    menuItem.Checked = isChecked;
                }
            }
        }

        /// <summary>
        /// Throws an exception if the supplied page name is null or an empty string.
        /// </summary>
        /// <param name="pageName"></param>
        private void ValidatePageName(string pageName)
        {
            if (ValueUtility.IsEmptyOrNullString(pageName))
            {
                throw new ArgumentException("The page name cannot be null or an empty string");
            }
        }

        private void EnforcePageOrder()
        {
            string selectedPageName = null;
            
            if (UseUserSettings)
            {
                if (UserSettings.SortedVisiblePages != null)
                {
                    bool sameOrder = true;
                    if (UserSettings.SortedVisiblePages.Count == _tabControl.TabPages.Count)
                    {
                        for (int i = 0; i < _tabControl.TabPages.Count; ++i)
                        {
                            if (_tabControl.TabPages[i].Name != UserSettings.SortedVisiblePages[i])
                            {
                                sameOrder = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        sameOrder = false;
                    }

                    if (!sameOrder)
                    {
                        _tabControl.TabPages.Clear();

                        foreach (string pageName in UserSettings.SortedVisiblePages)
                        {
                            if (_pageNameToAvailableTabPage.ContainsKey(pageName))
                            {
                                SetDisplayState(pageName, true, false);
                            }
                        }
                    }
                }

                selectedPageName = UserSettings.SelectedTabPage;
            }

            if (String.IsNullOrEmpty(selectedPageName) && UserSettings.SortedVisiblePages == null)
            {
                selectedPageName = PreferredTabPageName;
            }

            if (!string.IsNullOrEmpty(selectedPageName) &&
                _pageNameToAvailableTabPage.ContainsKey(selectedPageName))
            {
                SetDisplayState(selectedPageName, true, true);
                _tabControl.SelectedTabPage = _pageNameToAvailableTabPage[selectedPageName];
            }
        }



        private void InitContextMenu()
        {
            if (_menuSorted)
            {
                return;
            }

            _availableTabsContextMenu.Items.Remove(rightPanelMenuItem);
            _availableTabsContextMenu.Items.Remove(rightPanelSeparator);

            BrariVanToolStripMenuItem[] toolStripArray = new BrariVanToolStripMenuItem[_availableTabsContextMenu.Items.Count];
            _availableTabsContextMenu.Items.CopyTo(toolStripArray, 0);
            _availableTabsContextMenu.Items.Clear();
            _availableTabsContextMenu.Items.Add(rightPanelMenuItem);
            _availableTabsContextMenu.Items.Add(rightPanelSeparator);

            ApplyMetadata();

            Array.Sort(toolStripArray, new MenuItemComparer());

            foreach (BrariVanToolStripMenuItem item in toolStripArray)
            {
                _availableTabsContextMenu.Items.Add(item);
            }

            _menuSorted = true;
        }

        private void ApplyMetadata()
        {
            BrariVanForm form = ParentForm as BrariVanForm;

            if (form != null)
            {
                form.ApplyMetadata(rightPanelMenuItem, RightPanelMenuItemMetadataId);
            }
        }
        #endregion Methods

        #region Event handlers
        private void OnDisplayedPagesChanged(object sender, EventArgs e)
        {
            BrariVanToolStripMenuItem item = (BrariVanToolStripMenuItem)sender;
            string pageName = item.Name;
            ValidatePageName(pageName);
            SetDisplayState(pageName, item.Checked);
        }

        /// <summary>
        /// Occurs when the minimize/maximize/hit the edge of drawer button is clicked
        /// </summary>
        private void OnMinimizeAndMaximizeButtonClick(object sender, EventArgs e)
        {
            if (MinimizeButtonVisible)
            {
                if (IsMinimized)
                {
                    IsMinimized = false;
                }
                else
                {
                    IsMinimized = true;
                }
            }
        }

        private void OnMinimizeMaximizeButtonPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = new Rectangle(0, 0, _minimizeAndMaximizeButton.Size.Width, _minimizeAndMaximizeButton.Size.Height - PixelToRemoveFromEdgeOfControl);
            using (Pen pen = new Pen(BackColor))
            {
                g.DrawRectangle(pen, rect);
            }
        }

        /// <summary>
        /// Retrieves the corresponding menu item given an instance of BrariVanTabPage.
        /// This method updates the text of the menu item to what tab page instance's text is when the 
        /// user changes its name.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <see cref="BrariVanTabPage"></see>
        private void OnTextChanged(object sender, EventArgs e)
        {
            BrariVanTabPage tabPage = sender as BrariVanTabPage;

            if (tabPage != null)
            {
                BrariVanToolStripMenuItem item = GetMenuItem(tabPage.Name);
                if (item != null)
                {
                    item.Text = tabPage.Text;
                }
            }
        }

        /// <summary>
        /// Does following actions:
        /// 1. Controls the visiblity of the separator and the menu item 'Expand/Collapse right panel' when the there is(not) valid pair.
        /// </summary>
        /// <param name="value"></param>
        private void OnHasPairChanged(bool value) 
        {
            rightPanelSeparator.Visible = value;
            rightPanelMenuItem.Visible = value;
        }

        private void _availableTabsContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            InitContextMenu();
        }

        private void rightPanelMenuItem_Click(object sender, EventArgs e)
        {
            FirePageEvent(_onExpandCollapse, "page");
        }
        #endregion Event handlers
        #endregion Protected methods

        #region Private methods
        private int GetHighestTabControlItemVersion()
        {
            int highestVersion = 0;
        
            foreach (BrariVanTabPage page in AvailableTabPages)
            {
                highestVersion = Math.Max(highestVersion, page.Version);
            }

            return highestVersion;
        }
        #endregion

        #region Dispose()
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (TDE.IsRunning)
            {
                SaveComponentSettings();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Fields
        private System.ComponentModel.IContainer components;

        private EventHandler _onMinimize;
        private EventHandler _onMaximize;
        private EventHandler<PageDisplayEventArgs> _onPageDisplayStatusChanging;
        private EventHandler<PageDisplayEventArgs> _onPageDisplayStatusChanged;
        private EventHandler<PageEventArgs> _onPageAdded;
        private EventHandler<PageEventArgs> _onPageRemoved;
        private EventHandler<PageEventArgs> _onExpandCollapse;
        
        private bool _isMinimized;
        private TabPageDictionary _pageNameToAvailableTabPage = new TabPageDictionary(UsualNumberOfAvailableTabs);
        private bool _tabSelectionMenuVisible;
        private bool _autoSaveSettings = true;
        private bool _useUserSettings = true;
        private bool _hasPair;
        private string _userSettingsKey = string.Empty;

        private bool _menuSorted;

        private bool _userSettingLoaded = false;
        private BrariVanTabControlSettings _userSettings;

        private string _preferredTabPageName = null;
        #endregion

        private DevExpress.XtraEditors.PanelControl _leftPanel;
        private BrariVanXtraTabControl _tabControl;
        private DevExpress.XtraEditors.SimpleButton _minimizeAndMaximizeButton;
        private BrariVanContextMenuStrip _availableTabsContextMenu;
        private BrariVanToolStripMenuItem rightPanelMenuItem;
        private ToolStripSeparator rightPanelSeparator;

        /// <summary>
        /// Gets or sets the preferred tab page by name for restoring when initializing.
        /// </summary>
        /// <value>The name of the preferred tab page.</value>
        [Browsable(false)]
        [DefaultValue(null)]
        public string PreferredTabPageName
        {
            get { return _preferredTabPageName; }
            set { _preferredTabPageName = value; }
        }

        /*
         * User settings code and fields for tab version number & sorted pages.
         */
        private BrariVanTabControlSettings UserSettings
        {
            get
            {
                if (_userSettings == null) 
                {
                    _userSettings = new BrariVanTabControlSettings(this, UserSettingsKey + UiUtils.CalculateControlKey(this));
                }
                
                return _userSettings;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            MetadataLinkableContainer metadataLinkableContainer1 = new MetadataLinkableContainer();
            this.rightPanelMenuItem = new BrariVanToolStripMenuItem();
            this._leftPanel = new DevExpress.XtraEditors.PanelControl();
            this._minimizeAndMaximizeButton = new DevExpress.XtraEditors.SimpleButton();
            this._tabControl = new BrariVanXtraTabControl();
            this._availableTabsContextMenu = new BrariVanContextMenuStrip(this.components);
            this.rightPanelSeparator = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this._leftPanel)).BeginInit();
            this._leftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._tabControl)).BeginInit();
            this._availableTabsContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // rightPanelMenuItem
            // 
            this.rightPanelMenuItem.Name = "rightPanelMenuItem";
            this.rightPanelMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.rightPanelMenuItem.Size = new System.Drawing.Size(250, 22);
            this.rightPanelMenuItem.Text = "Expand/Collapse Right Panel";
            this.rightPanelMenuItem.Visible = false;
            this.rightPanelMenuItem.Click += new System.EventHandler(this.rightPanelMenuItem_Click);
            // 
            // _leftPanel
            // 
            this._leftPanel.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this._leftPanel.Appearance.Options.UseBackColor = true;
            this._leftPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._leftPanel.Controls.Add(this._minimizeAndMaximizeButton);
            this._leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this._leftPanel.Location = new System.Drawing.Point(0, 0);
            this._leftPanel.Margin = new System.Windows.Forms.Padding(TabControlAllPadding);
            this._leftPanel.Name = "_leftPanel";
            this._leftPanel.Size = new System.Drawing.Size(12, 408);
            this._leftPanel.TabIndex = 1;
            this._leftPanel.Visible = false;
            // 
            // _minimizeAndMaximizeButton
            // 
            this._minimizeAndMaximizeButton.AccessibleDescription = "Push the button the minimize the tab control";
            this._minimizeAndMaximizeButton.AccessibleName = "tab minimizer";
            this._minimizeAndMaximizeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._minimizeAndMaximizeButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._minimizeAndMaximizeButton.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this._minimizeAndMaximizeButton.Appearance.Options.UseBackColor = true;
            this._minimizeAndMaximizeButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._minimizeAndMaximizeButton.Image = global::BrariVan.Application.Framework.WinForms.Properties.Resources.DrawerHandle;
            this._minimizeAndMaximizeButton.ImageAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._minimizeAndMaximizeButton.Location = new System.Drawing.Point(0, 167);
            this._minimizeAndMaximizeButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this._minimizeAndMaximizeButton.Margin = new System.Windows.Forms.Padding(TabControlAllPadding);
            this._minimizeAndMaximizeButton.Name = "_minimizeAndMaximizeButton";
            this._minimizeAndMaximizeButton.Size = new System.Drawing.Size(12, 75);
            this._minimizeAndMaximizeButton.TabIndex = 0;
            this._minimizeAndMaximizeButton.Paint += new System.Windows.Forms.PaintEventHandler(this.OnMinimizeMaximizeButtonPaint);
            this._minimizeAndMaximizeButton.Click += new System.EventHandler(this.OnMinimizeAndMaximizeButtonClick);
            // 
            // _tabControl
            // 
            this._tabControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._tabControl.Appearance.Options.UseBackColor = true;
            this._tabControl.AppearancePage.PageClient.BorderColor = System.Drawing.Color.Green;
            this._tabControl.AppearancePage.PageClient.Options.UseBorderColor = true;
            this._tabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._tabControl.ContextMenuStrip = this._availableTabsContextMenu;
            this._tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabControl.Location = new System.Drawing.Point(12, 0);
            this._tabControl.Margin = new System.Windows.Forms.Padding(TabControlAllPadding);
            this._tabControl.Name = "_tabControl";
            this._tabControl.Size = new System.Drawing.Size(384, 408);
            this._tabControl.TabIndex = 0;
            this._tabControl.Text = "_tabControl";
            // 
            // _availableTabsContextMenu
            // 
            this._availableTabsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rightPanelMenuItem,
            this.rightPanelSeparator});
            metadataLinkableContainer1.ComponentName = null;
            metadataLinkableContainer1.Id = BrariVanTabControl.RightPanelMenuItemMetadataId;
            metadataLinkableContainer1.ThisComponent = this.rightPanelMenuItem;
            this._availableTabsContextMenu.MetadataIds.Add(metadataLinkableContainer1);
            this._availableTabsContextMenu.Name = "_availableTabsContextMenu";
            this._availableTabsContextMenu.Size = new System.Drawing.Size(251, 32);
            this._availableTabsContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this._availableTabsContextMenu_Opening);
            // 
            // rightPanelSeparator
            // 
            this.rightPanelSeparator.Name = "rightPanelSeparator";
            this.rightPanelSeparator.Size = new System.Drawing.Size(247, 6);
            this.rightPanelSeparator.Visible = false;
            // 
            // BrariVanTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._tabControl);
            this.Controls.Add(this._leftPanel);
            this.Margin = new System.Windows.Forms.Padding(TabControlAllPadding);
            this.Name = "BrariVanTabControl";
            this.Size = new System.Drawing.Size(396, 408);
            ((System.ComponentModel.ISupportInitialize)(this._leftPanel)).EndInit();
            this._leftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._tabControl)).EndInit();
            this._availableTabsContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
