namespace BrariVan.Application.Framework.WinForms
{ 
    using System;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// UI component containing a main tab control and a secondary tab control that can be minimized and maximized by
    /// clicking on a button provided on the secondary tab control.
    /// </summary>
    public partial class BrariVanTabControlPair : UserControl
    {
        public const int DefaultMainTabControlWidthPercentage = 50;
        public const int MinimumMainTabControlWidthPercentage = 0;
        public const int MaximumMainTabControlWidthPercentage = 100;

        /// <summary>
        /// Specifies which tab pages are present in the tab control pair.
        /// </summary>
        public enum TabControlsPresent
        {
            Main, 
            Secondary
        }

        private int      _mainTabControlWidthPercentage = DefaultMainTabControlWidthPercentage;
        bool _displayHiddenInvalidTabs = true;
       
        /// <summary>
        /// If true, displays hidden tabs if they are invalid.
        /// </summary>
       
        [Category("Behavior"), Description("If true, displays hidden tabs if they are invalid."), DefaultValue(true), Browsable(true)]
        public bool DisplayHiddenInvalidTabs
        {
            get
            {
                return this._displayHiddenInvalidTabs;
            }

            set
            {
                this._displayHiddenInvalidTabs = value;
            } 
        }
        
        /// <summary>
        /// Gets and sets the main tab control width.  This is a percentage of the total space occupied by the left most tab control
        /// </summary>
        [Category("Appearance")]
        [Description("Gets and sets the main tab control width.  This is a percentage of the total space occupied by the left most tab control")]
        public int MainControlWidthPercentage
        {
            get
            {
                return _mainTabControlWidthPercentage;
            }
            set
            {   
                if (value > 0 && value < MaximumMainTabControlWidthPercentage)
                {
                    _mainTabControlWidthPercentage = value;
                }
                else
                {
                    _mainTabControlWidthPercentage = DefaultMainTabControlWidthPercentage;
                }
            }
        }

        /// <summary>
        /// Gets the main tab control.
        /// </summary>
        [Category("Behavior")]
        [Description("Gets and sets the main tab control width.  This is a percentage of the total space occupied by the left most tab control")]
        public BrariVanTabControl MainTabControl
        {
            get
            {
                return _mainTabControl;
            }
        }

        /// <summary>
        /// Gets the secondary tab control.  The secondary tab control is the one that can be minimized.
        /// </summary>
        [Category("Behavior")]
        [Description("Gets the secondary tab control.  The secondary tab control is the one that can be minimized.")]
        public BrariVanTabControl SecondaryTabControl
        {
            get
            {
                return _secondaryTabControl;
            }
        }

        [DefaultValue(AutoValidate.EnableAllowFocusChange)]
        public override AutoValidate AutoValidate 
        {                   
            get
            {
                return base.AutoValidate;
            }
            set
            {
                base.AutoValidate = value;
                this.MainTabControl.AutoValidate = value;
                this.SecondaryTabControl.AutoValidate = value;
            }
        }

        [Browsable(false)]
        public string UserSettingsKey
        {

            get
            {
                //the name of the two controls are the same
                return _mainTabControl.UserSettingsKey;
            }
            set
            {
                _mainTabControl.UserSettingsKey = value;
                _secondaryTabControl.UserSettingsKey = value;
            }
        }

        public BrariVanTabControlPair()
        {
            InitializeComponent();
            _mainTabControl.HasPair = true;
            _secondaryTabControl.HasPair = true;
        }

        /// <summary>
        /// Adds the specified page to the main tab control
        /// </summary>
        /// <param name="page"></param>
        public void AddPage(BrariVanTabPage page)
        {
            _mainTabControl.AddPage(page);
        }

        /// <summary>
        /// Adds the specified page to the specified tab control.
        /// </summary>
        /// <param name="page">TabPage to add to the specified tab control.</param>
        /// <param name="controlToDisplayPageIn">Main or Secondary tab control.</param>
        public void AddPage(BrariVanTabPage page, TabControlsPresent controlToDisplayPageIn)
        {
            if (!Enum.IsDefined(typeof(TabControlsPresent), controlToDisplayPageIn))
            {
                throw new ArgumentOutOfRangeException("controlToDisplayPageIn");
            }

            //if the user wants to display the page in the secondary tab and the secondary tab is not minimized
            if (TabControlsPresent.Secondary == controlToDisplayPageIn && false == _secondaryTabControl.IsMinimized)
            {
                // add the page to the secondary tab control
                _secondaryTabControl.AddPage(page, true);

                return;
            }

            //add the page to the main tab control
            _mainTabControl.AddPage(page, true);
        }

        /// <summary>
        /// Indicates if the specified tab page is visible.  Verifies main tab control and secondary tab control.
        /// </summary>
        /// <param name="pageName">Name of the tab page whose visibility is to be checked.</param>
        /// <returns>True/False.</returns>
        public bool IsPageVisible(string pageName)
        {
            bool mainVisible      = this.MainTabControl.IsPageVisible(pageName);
            bool secondaryVisible = this.SecondaryTabControl.IsPageVisible(pageName);

            if (mainVisible)
            {
                return true;
            }

            return secondaryVisible;
        }

        /// <summary>
        /// Moves a tab to the forefront, i.e. selects it and if it's slated not to be displayed, forces 
        /// it to be displayed.  It tries to find where the tab is located by first checking the main 
        /// tab, and then the secondary one.  If it can't find the tab in either, it forces it to be 
        /// displayed in the main pane (picking the first visible tab in main if it can find one, or making
        /// the first tab visible if it can't).
        /// </summary>
        public void PopPageToTop(string pageName)
        {
            BrariVanTabPage mainPage = this.MainTabControl.GetPage(pageName);
            if (this.MainTabControl.IsPageVisible(pageName) && this.MainTabControl.SelectedTabPage != mainPage)
            {
                this.MainTabControl.SelectedTabPage = mainPage; 

                return;
            }

            // Cannot pop page to top if tab control pair is minimized.
            if (false == this._secondaryTabControl.IsMinimized && this.SecondaryTabControl.IsPageVisible(pageName))
            {
                BrariVanTabPage secondaryPage = this.SecondaryTabControl.GetPage(pageName);
                if (this.SecondaryTabControl.SelectedTabPage != secondaryPage)
                    this.SecondaryTabControl.SelectedTabPage = secondaryPage; 
                return;
            }

            this.MainTabControl.SetDisplayState(pageName, true);
            MainTabControl.SelectedTabPage = mainPage;
        }

        public void FlashPage(string pageName)
        {
            if (MainTabControl.IsPageVisible(pageName) || !SecondaryTabControl.IsPageVisible(pageName))
            {
                bool needToRestoreMainTab = !MainTabControl.IsPageVisible(pageName);
                BrariVanTabPage tabPage = MainTabControl.GetPage(pageName);
                if (tabPage.PageContent == null || tabPage.PageContent.IsHandleCreated) return; 
                BrariVanTabPage formerSelectedMainTab = MainTabControl.SelectedTabPage;
                PopPageToTop(pageName);
                if (needToRestoreMainTab)
                {
                    // Don't need to keep the main tab around
                    MainTabControl.SetDisplayState(tabPage.Name, false);    
                }
                if (formerSelectedMainTab != null)
                {
                    // Restore the actual selected tab back to the top of the main tab stack.
                    PopPageToTop(formerSelectedMainTab.Name);
                }
            }
            else
            {
                BrariVanTabPage tabPage = SecondaryTabControl.GetPage(pageName);
                if (tabPage.PageContent == null || tabPage.PageContent.IsHandleCreated) return;
                bool formerIsMinimized = SecondaryTabControl.IsMinimized;
                if (formerIsMinimized)
                {
                    // maximize the tabs
                    SecondaryTabControl.IsMinimized = false;
                }
                BrariVanTabPage formerSelectedTab = SecondaryTabControl.SelectedTabPage;
                PopPageToTop(pageName);
                if (formerSelectedTab != null)
                {
                    PopPageToTop(formerSelectedTab.Name);
                }
                if (formerIsMinimized)
                {
                    // minimize the tabs - back to the way they were
                    SecondaryTabControl.IsMinimized = true;
                }
            }
        }

        public bool RemovePage(string pageName)
        {
            return this._mainTabControl.RemovePage(pageName);
        }

        /// <summary>
        /// Simulates a click on the minimize/maximize button existing on the secondary tab control.
        /// </summary>
        public void ClickMinimizeMaximizeButton()
        {
            this.SecondaryTabControl.ClickMinimizeMaximizeButton();
        }

        /// <summary>
        /// Returns a tabs menu containing a menu entry for each tab page added to the tab control.
        /// </summary>
        /// <returns>BrariVanContextMenuStrip containing each tab page as an entry.</returns>
        public BrariVanContextMenuStrip GetTabMenu(IContainer container)
        {
            int shortcutCounter = 0;
            BrariVanContextMenuStrip oldMenuStrip = _mainTabControl.GetTabMenu();
            BrariVanContextMenuStrip menuStrip = new BrariVanContextMenuStrip(container);
            foreach (ToolStripItem item in oldMenuStrip.Items)
            {
                if (item is ToolStripSeparator)
                    menuStrip.Items.Add(new ToolStripSeparator());
                else
                {
                    BrariVanToolStripMenuItem midItem = item as BrariVanToolStripMenuItem;
                    if (midItem != null)
                    {
                        BrariVanToolStripMenuItem menuItem = new BrariVanToolStripMenuItem();
                        menuItem.Text = midItem.Text;
                        menuItem.Name = midItem.Name;
                        if (Keys.None == midItem.ShortcutKeys)
                        {
                            // If the main tab didn't set a shortcut key, then this is one of the tab pages.  We need
                            // to assign it a shortcut key based on its position.
                            menuItem.ShortcutKeys = CalculateShortcutKey(shortcutCounter++);
                            menuItem.Click += new EventHandler(TabMenuItemHandler);
                        }
                        else
                        {
                            menuItem.ShortcutKeys = midItem.ShortcutKeys;
                            menuItem.Click += new EventHandler(OnTabMenuExpandCollapse);
                        }
                        menuStrip.Items.Add(menuItem);
                    }
                }
            }
            return menuStrip;
        }

        /// <summary>
        /// Locates the desired tab and makes sure it is displayed.
        /// </summary>
        /// <param name="pageName"></param>
        public void FindAndPopPage(string pageName)
        {
            BrariVanTabPage mainPage = this.MainTabControl.GetPage(pageName);
            if (this.MainTabControl.IsPageVisible(pageName))
            {
                if (this.MainTabControl.SelectedTabPage != mainPage)
                    this.MainTabControl.SelectedTabPage = mainPage;
                return;
            }
            if (this.SecondaryTabControl.IsPageVisible(pageName))
            {
                if (this.SecondaryTabControl.IsMinimized)
                    this.SecondaryTabControl.IsMinimized = false;
                BrariVanTabPage secondaryPage = this.SecondaryTabControl.GetPage(pageName);
                if (this.SecondaryTabControl.SelectedTabPage != secondaryPage)
                    this.SecondaryTabControl.SelectedTabPage = secondaryPage;
                return;
            }
            this.MainTabControl.SetDisplayState(pageName, true);
            MainTabControl.SelectedTabPage = mainPage;
        }

        private void OnSecondaryTabMinimize(object sender, EventArgs e)
        {
            this._tableLayoutPanel.ColumnStyles[1].SizeType = SizeType.AutoSize;
        }		

        private void OnSecondaryTabMaximize(object sender, EventArgs e)
        {
            this._tableLayoutPanel.ColumnStyles[1].SizeType = SizeType.Percent;
            this._tableLayoutPanel.ColumnStyles[1].Width    = MaximumMainTabControlWidthPercentage - this._mainTabControlWidthPercentage;
        }

        private void OnPagesDisplayedChangingOnMainTabControl(object sender, PageDisplayEventArgs e)
        {
            //if any tab page that is displayed on the main tab control is to be displayed we must make sure it is not displayed on 
            //the secondary tab control
            HidePageFromOtherTabControlBasedOnCurrentTabControlState(this._secondaryTabControl, e);
        }

        private void OnPagesDisplayedChangingOnSecondaryTabControl(object sender, PageDisplayEventArgs e)
        {
            //if any tab page that is displayed on the secondary tab control is to be displayed we must make sure it is not displayed on 
            //the main tab control
            HidePageFromOtherTabControlBasedOnCurrentTabControlState(this._mainTabControl, e);
        }

        private void HidePageFromOtherTabControlBasedOnCurrentTabControlState(BrariVanTabControl otherTabControl, PageDisplayEventArgs currentTabControlPageEventArgs)
        {
            if (true == currentTabControlPageEventArgs.IsDisplayed)
            {
                //user wants to display page, get page name and hide it from other tab control
                otherTabControl.SetDisplayState(currentTabControlPageEventArgs.TabPageName, false);
            }
        }

        private void OnPageAddedToMainControl(object sender, PageEventArgs e)
        {
            if (null == this._secondaryTabControl.GetPage(e.TabPageName))
            {
                this._secondaryTabControl.AddPage(this._mainTabControl.GetPage(e.TabPageName));
            }
        }

        private void OnPageAddedToSecondaryControl(object sender, PageEventArgs e)
        {
            if (null == this._mainTabControl.GetPage(e.TabPageName))
            {
                this._mainTabControl.AddPage(this._secondaryTabControl.GetPage(e.TabPageName));
            }
        }

        private void OnPageRemovedFromMainControl(object sender, PageEventArgs e)
        {
            if (null != this._secondaryTabControl.GetPage(e.TabPageName))
            {
                this._secondaryTabControl.RemovePage(e.TabPageName);
            }
        }

        private void OnPageRemovedFromSecondaryControl(object sender, PageEventArgs e)
        {
            if (null != this._mainTabControl.GetPage(e.TabPageName))
            {
                this._mainTabControl.RemovePage(e.TabPageName);
            }
        }


        private void OnTabMenuExpandCollapse(object sender, EventArgs e)
        {
            ExpandCollapseRightPanel(sender, new PageEventArgs("page"));
        }

        private void TabMenuItemHandler(object sender, EventArgs e)
        {
            BrariVanToolStripMenuItem menuItem = sender as BrariVanToolStripMenuItem;
            if (menuItem != null)
            {
                FindAndPopPage(menuItem.Name);
            }
        }

        private void ExpandCollapseRightPanel(object sender, PageEventArgs e)
        {
            if (SecondaryTabControl.MinimizeButtonVisible)
                SecondaryTabControl.ClickMinimizeMaximizeButton();
            else
                MainTabControl.ClickMinimizeMaximizeButton();
        }

        private Keys CalculateShortcutKey(int index)
        {
            Keys[] shortcutKeys = 
            { 
                Keys.D1,
                Keys.D2,
                Keys.D3,
                Keys.D4,
                Keys.D5,
                Keys.D6,
                Keys.D7,
                Keys.D8,
                Keys.D9
            }; 
            if (index < shortcutKeys.Length)
                return Keys.Control | shortcutKeys[index];
            return Keys.None;
        }


    }
}
