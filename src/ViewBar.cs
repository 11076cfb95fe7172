/*
 * Shows a one-item menu strip whose drop-down lists a grid's saved views and the view-management
 * commands, kept in step with a ViewManager. Assigning ViewManager subscribes to its events; its
 * Initialized event triggers LoadViews, which builds one menu item per view, and later add,
 * remove, rename, active-view and modified events patch the menu in place. The top item's text
 * shows a localized prefix, the active view's name and a modified marker. Menu clicks call back
 * into the ViewManager, and SyncMenu refreshes enabled and visible states each time the drop-down
 * opens or ViewActions is read. _insertIndex is shared by the add, remove and mode-change paths to
 * place local views.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms.Properties;
using ContentAlignment=System.Drawing.ContentAlignment;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Presents a drop down list of available views and an options list to allow the 
    /// user to save views, save a view as, remove a view, etc.
    /// </summary>
    public class ViewBar : UserControl
    {
        #region Constants
        /// <summary>
        /// Appended to the top item's text while the active view has unsaved changes, but only in
        /// Full management mode.
        /// </summary>
        private const string ModifiedIndicator = "*";
        #endregion

        #region Private Members

        /// <summary>
        /// Only the last value set through Caption; once a view is assigned, the top item's text is
        /// rebuilt from the view and no longer matches this.
        /// </summary>
        private string _caption;
        private ViewManager _viewManager;
        /// <summary>
        /// Cache for the localized prefix; it stays empty until CurrentView is first read.
        /// </summary>
        private string _currentView = "";
        /// <summary>
        /// Position in topItem's drop-down where the next local view item goes. In Full mode it
        /// starts just after privateViewsSeparator, so new local views stack below it in the order
        /// they are added.
        /// </summary>
        private int _insertIndex;
        private ViewManagementType _viewManagementType = ViewManagementType.Full;

        [Category("Actions")]
        [Description("Occurs when RefreshGrid item is selected in the ViewBar menu.")]
        public event EventHandler RefreshGrid;

        [Category("Actions")]
        [Description("Occurs when ManageViews item is selected in the ViewBar menu.")]
        public event EventHandler<ManageViewsEventArgs> ManagingViews;

        /// <summary>
        /// Raised on every SyncMenu call with topItem as the sender, so handlers receive the
        /// drop-down owner they can add items to.
        /// </summary>
        [Category("Actions")]
        [Description("Occurs for adding custom items to ViewBar.")]
        public event EventHandler RegisterCustomMenuItems;

        #endregion

        #region Constructor
        public ViewBar()
        {
            InitializeComponent();
            // With the default Full mode the designer list is Manage, separator, System, Public,
            // privateViewsSeparator, so the separator is at index 4 and local views start at 5.
            _insertIndex = ViewManagementType == ViewManagementType.Full ? topItem.DropDownItems.IndexOf(privateViewsSeparator) + 1 : 0;
        }
        #endregion

        #region Public Members

        [DefaultValue("GridViewBar")]
        [Category("Appearance")]
        [Description("Get or sets the top level items display text")]
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; topItem.Text = _caption; }
        }

        /// <summary>
        /// Sets or gets whether a user can save views through the viewbar.
        /// </summary>
        [Category("Options")]
        [Description("Gets or Sets whether the user can save views through the view bar.")]
        [DefaultValue(ViewManagementType.Full)]
        public ViewManagementType ViewManagementType
        {
            get { return _viewManagementType; }
            set
            {
                _viewManagementType = value;
                // Hides or shows every item present right now, designer items included; items
                // added later by DoAddView keep their own default visibility.
                for (int i = 0; i < topItem.DropDownItems.Count; i++)
                {
                    topItem.DropDownItems[i].Available = _viewManagementType == ViewManagementType.Full;
                }
                // Outside Full mode views are inserted from the very top of the drop-down, because
                // the built-in items there are hidden.
                _insertIndex = _viewManagementType == ViewManagementType.Full ? _insertIndex : 0;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            var brariVanForm = ParentForm as BrariVanForm;
            // Metadata and mnemonics are applied only when hosted on a BrariVanForm and
            // TDE.IsRunning is true.
            if (brariVanForm != null && TDE.IsRunning)
            {
                ApplyMetadata();
            }
        }

        private void ApplyMetadata()
        {
            // Fixed metadata ids for the six built-in command items; they must be set before
            // AssignReusableMnemonics reads them back.
            topItem.SetMetadataId(manageViewsToolStripMenuItem, 645);
            topItem.SetMetadataId(systemViewsToolStripMenuItem, 646);
            topItem.SetMetadataId(publicViewsToolStripMenuItem, 647);
            topItem.SetMetadataId(saveCurrentViewToolStripMenuItem, 648);
            topItem.SetMetadataId(saveCurrentViewAsToolStripMenuItem, 649);
            topItem.SetMetadataId(abandonChangesToCurrentViewToolStripMenuItem, 650);

            AssignReusableMnemonics();
        }

        private void AssignReusableMnemonics()
        {
            var brariVanForm = ParentForm as BrariVanForm;
            if (brariVanForm != null)
            {
                foreach (var item in topItem.DropDownItems)
                {
                    // Separators and other plain items have no metadata and are skipped.
                    if (item is BrariVanToolStripMenuItem)
                    {
                        var metadataId = topItem.GetMetadataId(item as IComponent);
                        brariVanForm.ApplyMetadata(item as IComponent, metadataId);
                    }                
                }
                // Runs after the metadata loop so mnemonics are assigned to the final item texts.
                topItem.AutomaticallyAssignReusableMnemonics(brariVanForm.AutomaticMnemonics);
            }
        }

        /// <summary>
        /// Gets or Sets whether the top item displays a drop down arrow.
        /// </summary>
        [Category("Appearance")]
        [Description("Get or sets whether the drop down arrow is displayed with the top level item")]
        [DefaultValue(true)]
        public bool DisplayImage
        {
            // Returns false for any style other than ImageAndText, including an image-only style
            // set elsewhere.
            get { return topItem.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText; }
            set
            {
                if (value)
                    topItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                else
                    topItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
        }

        /// <summary>
        /// Returns the ToolstripItems currently available for the grid.
        /// </summary>
        [Category("Data")]
        [Description("Returns the ToolstripItems currently available for the grid")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ToolStripItem[] ViewActions
        {
            get
            {
                // Brings enabled and visible states up to date first so the clones carry the
                // current states.
                SyncMenu();

                var items = new ToolStripItem[topItem.DropDownItems.Count];
                int loop = 0;
                foreach (ToolStripItem item in topItem.DropDownItems)
                {
                    // Each entry is a clone, so changing the returned items does not alter this
                    // control's menu.
                    items[loop] = BrariVanToolStripMenuItem.Clone(item);
                    loop++;
                }
                return items;
            }
        }

        /// <summary>
        /// Gets a reference to the internal <see cref="BrariVanMenuStrip"/> control.
        /// </summary>
        [Browsable(false)]
        public BrariVanMenuStrip MenuStrip
        {
            get
            {
                return internalMenuStrip;
            }
        }

        #endregion

        #region Private Methods

        private void UpdateMenuItemCheckState(ToolStripMenuItem parentItem)
        {
            for (int i = 0; i < parentItem.DropDownItems.Count; i++)
            {
                var item = parentItem.DropDownItems[i] as ToolStripMenuItem;
                if (item != null)
                {
                    // Reference comparison; items whose Tag is not a view, such as the submenu
                    // headers, are unchecked whenever a view is active.
                    item.Checked = (item.Tag == _viewManager.ActiveView);
                }
            } 
        }

        private void SyncMenu()
        {
            //if the user has permission to save the view and the current view is modified and a user view update
            //my avoid saving it if all they will get when they try to save it is a mesage telling them they
            //have the latest.  This is the way the report forms worked so this is the way the grid will do it
            bool userCanSave = (_viewManager.ActiveView.Type == ViewType.Local
                || (_viewManager.ActiveView.Type == ViewType.Shared && _viewManager.AllowPublishing));
            // Saving needs a local view, or a shared view when the manager allows publishing, and
            // in both cases unsaved changes. A shared view with publishing off stays disabled even
            // when modified.
            saveCurrentViewToolStripMenuItem.Enabled = userCanSave && _viewManager.ActiveView.Modified;

            abandonChangesToCurrentViewToolStripMenuItem.Enabled = _viewManager.ActiveView.Modified;
            // The System and Public submenus are enabled only when at least one view was placed in
            // them.
            systemViewsToolStripMenuItem.Enabled = systemViewsToolStripMenuItem.DropDownItems.Count > 0;
            publicViewsToolStripMenuItem.Enabled = publicViewsToolStripMenuItem.DropDownItems.Count > 0;
            // Shown only when local views sit below it. With the separator at 4 and _insertIndex
            // at 5 nothing was inserted and it hides; after one local view _insertIndex is 6 and
            // it shows.
            privateViewsSeparator.Available = (ViewManagementType == ViewManagementType.Full && 
                _insertIndex != topItem.DropDownItems.IndexOf(privateViewsSeparator) + 1);


            if (RegisterCustomMenuItems != null)
            {
                RegisterCustomMenuItems(topItem, EventArgs.Empty);
                // Custom items added by handlers get metadata and mnemonics as well, so this runs
                // only when a handler exists.
                AssignReusableMnemonics();
            }
        }

        public override Color BackColor
        {
            set
            {
                base.BackColor = value;
                // Mirrored onto the docked strip, which fills the control and would otherwise show
                // its own colour.
                internalMenuStrip.BackColor = value;
            }
            get
            {
                return base.BackColor;
            }
        }

        public ViewManager ViewManager
        {
            get
            {
                return _viewManager;
            }
            set
            {
                // Skipping the same instance avoids subscribing the handlers twice.
                if (value != _viewManager)
                {
                    // Detaches from the previous manager before the field is replaced; HookManager
                    // returns early when the field is null.
                    HookManager(false);
                    _viewManager = value;
                    HookManager(true);
                }
            }
        }

        private void HookManager(bool connecting)
        {
            if (_viewManager == null)
                return;

            if (connecting)
            {
                _viewManager.ViewChanged += ManagerActiveViewChanged;
                _viewManager.Initialized += OnViewManagerInitialized;
                _viewManager.ViewAdded += ManagerViewAdded;
                _viewManager.ViewRemoved += ManagerViewRemoved;
                _viewManager.ViewRenamed += ManagerViewRenamed;
            }
            else
            {
                _viewManager.ViewChanged -= ManagerActiveViewChanged;
                _viewManager.Initialized -= OnViewManagerInitialized;
                _viewManager.ViewAdded -= ManagerViewAdded;
                _viewManager.ViewRemoved -= ManagerViewRemoved;
                _viewManager.ViewRenamed -= ManagerViewRenamed;
            }
        }

        public void LoadViews()
        {
            if (_viewManager == null)
                throw new NullReferenceException("ViewManager");

            internalMenuStrip.SuspendLayout();
            try
            {
                //first load the views
                foreach (BrariVanGridView view in _viewManager.Views)
                {
                    // The foreach casts every view to BrariVanGridView, so a view of another type
                    // throws here.
                    DoAddView(view);
                }
            }
            finally
            {
                // In finally so layout resumes even when adding a view throws.
                internalMenuStrip.ResumeLayout();
                internalMenuStrip.PerformLayout();
            }
        }

        private void DoAddView(BrariVanGridView view)
        {
            BrariVanToolStripMenuItem item;

            // A corrupted view still gets a menu entry, but a disabled one with no click handler,
            // so it cannot be selected.
            if (view.Corrupted)
            {
                //still want to add the view, but its not okay to use
                item = new BrariVanToolStripMenuItem(view.DisplayText) { Enabled = false };
            }
            else
            {
                //first create the menu
                item = new BrariVanToolStripMenuItem(view.DisplayText, null, SelectViewClick);
            }

            // Outside Full mode every non-default view goes straight into the top list, whatever
            // its type.
            if (ViewManagementType != ViewManagementType.Full)
            {
                if (!view.IsSystemDefault)
                {
                    item.AllowDynamicAccelerator = false;
                    topItem.DropDownItems.Insert(_insertIndex++, item);
                }
            }
            else if (view.Type == ViewType.Local)
            {
                //get rid of the accelerator key due to how it is built
                item.AllowDynamicAccelerator = false;
                topItem.DropDownItems.Insert(_insertIndex++, item);
            }
            else if (view.Type == ViewType.Shared)
            {
                publicViewsToolStripMenuItem.DropDownItems.Add(item);
            }
            else if ((view.Type == ViewType.System) && !view.IsSystemDefault)
            {
                systemViewsToolStripMenuItem.DropDownItems.Add(item);
            }
            // Every added view is watched so the top item's modified marker can follow it.
            view.ModifiedChanged += ViewModifiedChanged;
            // The Tag links the menu item to its view; selection, check state, rename and removal
            // all find items by it.
            item.Tag = view;
            item.Name = view.Name;
            if (view == _viewManager.ActiveView)
            {
                item.Checked = true;
                AssignToTopItem(view);
            }
        }

        private void AssignToTopItem(BrariVanGridView view)
        {
            SetTopItemText(view);
            topItem.Tag = view;
        }

        private void SetTopItemText(BrariVanGridView view)
        {
            // For example, a prefix of "Current View - " and a modified view "Sales" in Full mode
            // give "Current View - Sales*".
            topItem.Text = CurrentView + view.DisplayText;
            if (view.Modified &&
                ViewManagementType == ViewManagementType.Full)
            {
                topItem.Text = topItem.Text + ModifiedIndicator;
            }
        }

        private void SelectView(ToolStripMenuItem selectedItem)
        {
            //Select the View and get out
            var selection = (BrariVanGridView)selectedItem.Tag;

            // Picking the view that is already active abandons its changes when modified, and
            // otherwise just asks for a grid refresh.
            if (_viewManager.ActiveView == selection)
            {
                if (selection.Modified)
                {
                    _viewManager.AbandonViewChanges();
                }
                else
                {
                    RaiseRefreshGrid();
                }
            }
            else
            {
                _viewManager.ActiveView = selection;
            }
        }

        public void ManageViews()
        {
            // Handled starts false; a ManagingViews handler can set it to true to stop the
            // built-in dialog from opening.
            var eventArgs = new ManageViewsEventArgs(false);
            RaiseManagingViews(eventArgs);
            if (eventArgs.Handled)
                return; //indicates its handled elsewhere

            var dlg = new ManageViewDialog();
            dlg.Execute(_viewManager);
        }
        #region Framework Defined Controls and Commands
        #region Localization Strings
        private string CurrentView
        {
            get
            {
                // Built once from the active GridLocalizer, which must be a BrariVanGridLocalizer
                // or the cast throws. The " - " suffix keeps the cache non-empty after the first
                // read.
                if (string.IsNullOrEmpty(_currentView))
                {
                    _currentView = ((BrariVanGridLocalizer)GridLocalizer.Active).GetLocalizedString(GridStringKeys.CurrentView) + " - ";
                }
                return _currentView;
            }
        }
        #endregion

        protected virtual void RaiseManagingViews(ManageViewsEventArgs eventArgs)
        {
            // Copied to a local so the null check and the invocation use the same handler list.
            EventHandler<ManageViewsEventArgs> eh = ManagingViews;
            if (eh != null)
                eh(this, eventArgs);
        }

        protected virtual void RaiseRefreshGrid()
        {
            EventHandler eh = RefreshGrid;
            if (eh != null)
                eh(this, new EventArgs());
        }
        #endregion
        #region Event Handlers

        private void ManagerViewRemoved(object sender, ViewEventArgs e)
        {
            var view = e.View as BrariVanGridView;
            internalMenuStrip.SuspendLayout();
            try
            {
                for (int loop = 0; loop < topItem.DropDownItems.Count; loop++)
                {
                    var tsi = topItem.DropDownItems[loop] as ToolStripMenuItem;
                    if (tsi != null && (tsi.Tag == view))
                    {
                        topItem.DropDownItems.Remove(tsi);
                        // Only top-list items were inserted through _insertIndex, so only removals
                        // from this list move it back.
                        _insertIndex--;
                        // Stops at the first match in each list.
                        break;
                    }
                }

                for (int loop = 0; loop < systemViewsToolStripMenuItem.DropDownItems.Count; loop++)
                {
                    var tsi = systemViewsToolStripMenuItem.DropDownItems[loop] as ToolStripMenuItem;
                    if (tsi != null && (tsi.Tag == view))
                    {
                        systemViewsToolStripMenuItem.DropDownItems.Remove(tsi);
                        break;
                    }
                }

                for (int loop = 0; loop < publicViewsToolStripMenuItem.DropDownItems.Count; loop++)
                {
                    var tsi = publicViewsToolStripMenuItem.DropDownItems[loop] as ToolStripMenuItem;
                    if (tsi != null && (tsi.Tag == view))
                    {
                        publicViewsToolStripMenuItem.DropDownItems.Remove(tsi);
                        break;
                    }
                }
            }
            finally
            {
                internalMenuStrip.ResumeLayout();
            }
        }

        private void ManagerViewRenamed(object sender, ViewEventArgs e)
        {
            var view = e.View as BrariVanGridView;
            foreach (ToolStripItem tsi in publicViewsToolStripMenuItem.DropDownItems)
            {
                if (tsi.Tag == view)
                {
                    tsi.Text = view.DisplayText;
                    tsi.Name = view.Name;
                }
            }
            foreach (ToolStripItem tsi in topItem.DropDownItems)
            {
                if (tsi.Tag == view)
                {
                    tsi.Text = view.DisplayText;
                    tsi.Name = view.Name;
                }
            }
            // Reuses the modified-change handler so the top item's text picks up the new name when
            // the renamed view is the active one.
            ViewModifiedChanged(view, null);
        }

        private void ManagerViewAdded(object sender, ViewEventArgs e)
        {
            var view = e.View as BrariVanGridView;
            internalMenuStrip.SuspendLayout();
            try
            {
                DoAddView(view);
            }
            finally
            {
                internalMenuStrip.ResumeLayout();
            }
        }

        private void ManagerActiveViewChanged(object sender, ViewEventArgs e)
        {
            // All three lists are rechecked because the newly active view may sit in any of them.
            UpdateMenuItemCheckState(topItem);
            UpdateMenuItemCheckState(systemViewsToolStripMenuItem);
            UpdateMenuItemCheckState(publicViewsToolStripMenuItem);
            // The cast throws if the active view is not a BrariVanGridView.
            AssignToTopItem((BrariVanGridView)_viewManager.ActiveView);
        }

        private void OnViewManagerInitialized(object sender, EventArgs e)
        {
            LoadViews();
        }

        private void ViewModifiedChanged(object sender, EventArgs e)
        {
            var view = sender as BrariVanGridView;
            // Only the view shown on the top item affects its text; changes to other views are
            // ignored here.
            if (topItem.Tag == view)
            {
                SetTopItemText(view);
            }
        }

        private void SelectViewClick(object sender, EventArgs e)
        {
            // Closes the drop-down and pumps pending messages so the menu disappears before the
            // view switch, which may take a while.
            topItem.HideDropDown();
            //allow the changed to take effect
            System.Windows.Forms.Application.DoEvents();
            SelectView((ToolStripMenuItem)sender);
        }

        private void MenuDropDownOpening(object sender, EventArgs e)
        {
            // Recomputes enabled and visible states each time the drop-down opens, since the
            // active view's state may have changed.
            SyncMenu();
        }

        private void SaveViewAsClick(object sender, EventArgs e)
        {
            _viewManager.SaveViewAs();
        }

        private void SaveCurrentViewClick(object sender, EventArgs e)
        {
            _viewManager.SaveView();
        }

        private void AbandonViewChangesClick(object sender, EventArgs e)
        {
            topItem.HideDropDown();
            //allow the changed to take effect
            System.Windows.Forms.Application.DoEvents();
            // The wait cursor is restored when the using block ends, including when abandoning
            // throws.
            using (new WaitCursor())
            {
                _viewManager.AbandonViewChanges();
            }
        }

        private void ManageViewsToolStripMenuItemClick(object sender, EventArgs e)
        {
            topItem.HideDropDown();
            //allow the changed to take effect
            System.Windows.Forms.Application.DoEvents();
            ManageViews();
        }
        #endregion

        #endregion

        #region Designer-generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only disposes the designer container when called from Dispose; the base class
            // releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var metadataLinkableContainer1 = new MetadataLinkableContainer();
            this.topItem = new BrariVanToolStripMenuItem();
            this.manageViewsToolStripMenuItem = new BrariVanToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.systemViewsToolStripMenuItem = new BrariVanToolStripMenuItem();
            this.publicViewsToolStripMenuItem = new BrariVanToolStripMenuItem();
            this.privateViewsSeparator = new ToolStripSeparator();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.saveCurrentViewToolStripMenuItem = new BrariVanToolStripMenuItem();
            this.saveCurrentViewAsToolStripMenuItem = new BrariVanToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.abandonChangesToCurrentViewToolStripMenuItem = new BrariVanToolStripMenuItem();
            this.internalMenuStrip = new BrariVanMenuStrip();
            this.internalMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // topItem
            // 
            this.topItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.manageViewsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.systemViewsToolStripMenuItem,
            this.publicViewsToolStripMenuItem,
            this.privateViewsSeparator,
            this.toolStripMenuItem2,
            this.saveCurrentViewToolStripMenuItem,
            this.saveCurrentViewAsToolStripMenuItem,
            this.toolStripMenuItem3,
            this.abandonChangesToCurrentViewToolStripMenuItem});
            this.topItem.AllowDynamicAccelerator = false;
            this.topItem.Image = Resources.TopItem;
            this.topItem.ImageAlign = ContentAlignment.MiddleLeft;
            this.topItem.ImageScaling = ToolStripItemImageScaling.None;
            this.topItem.ImageTransparentColor = Color.White;
            this.topItem.Name = "topItem";
            this.topItem.RightToLeft = RightToLeft.No;
            this.topItem.Size = new System.Drawing.Size(92, 20);
            this.topItem.Text = "CurrentView - ";
            this.topItem.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.topItem.DropDownOpening += MenuDropDownOpening;
            // 
            // manageViewsToolStripMenuItem
            // 
            this.manageViewsToolStripMenuItem.Name = "manageViewsToolStripMenuItem";
            this.manageViewsToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.manageViewsToolStripMenuItem.Text = "Manage Views...";
            this.manageViewsToolStripMenuItem.Click += ManageViewsToolStripMenuItemClick;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(237, 6);
            // 
            // systemViewsToolStripMenuItem
            // 
            this.systemViewsToolStripMenuItem.Image = Resources.GridViewSystem_16x16;
            this.systemViewsToolStripMenuItem.Name = "systemViewsToolStripMenuItem";
            this.systemViewsToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.systemViewsToolStripMenuItem.Text = "System Views...";
            // 
            // publicViewsToolStripMenuItem
            // 
            this.publicViewsToolStripMenuItem.Image = Resources.GridViewPublic_16x16;
            this.publicViewsToolStripMenuItem.Name = "publicViewsToolStripMenuItem";
            this.publicViewsToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.publicViewsToolStripMenuItem.Text = "Public Views...";
            // 
            // privateViewsSeparator
            // 
            this.privateViewsSeparator.Name = "privateViewsSeparator";
            this.privateViewsSeparator.Size = new System.Drawing.Size(237, 6);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(237, 6);
            // 
            // saveCurrentViewToolStripMenuItem
            // 
            this.saveCurrentViewToolStripMenuItem.Name = "saveCurrentViewToolStripMenuItem";
            this.saveCurrentViewToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.saveCurrentViewToolStripMenuItem.Text = "Save Current View";
            this.saveCurrentViewToolStripMenuItem.Click += SaveCurrentViewClick;
            // 
            // saveCurrentViewAsToolStripMenuItem
            // 
            this.saveCurrentViewAsToolStripMenuItem.Name = "saveCurrentViewAsToolStripMenuItem";
            this.saveCurrentViewAsToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.saveCurrentViewAsToolStripMenuItem.Text = "Save Current View As...";
            this.saveCurrentViewAsToolStripMenuItem.Click += SaveViewAsClick;
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(237, 6);
            // 
            // abandonChangesToCurrentViewToolStripMenuItem
            // 
            this.abandonChangesToCurrentViewToolStripMenuItem.Name = "abandonChangesToCurrentViewToolStripMenuItem";
            this.abandonChangesToCurrentViewToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.abandonChangesToCurrentViewToolStripMenuItem.Text = "Abandon Changes to Current View";
            this.abandonChangesToCurrentViewToolStripMenuItem.Click += AbandonViewChangesClick;
            // 
            // internalMenuStrip
            // 
            this.internalMenuStrip.BackColor = SystemColors.Control;
            this.internalMenuStrip.BackgroundImageLayout = ImageLayout.None;
            this.internalMenuStrip.Dock = DockStyle.Fill;
            this.internalMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.topItem});
            this.internalMenuStrip.Location = new Point(0, 0);
            metadataLinkableContainer1.ComponentName = null;
            metadataLinkableContainer1.Id = -1;
            metadataLinkableContainer1.ThisComponent = this.topItem;
            this.internalMenuStrip.MetadataIds.Add(metadataLinkableContainer1);
            this.internalMenuStrip.Name = "internalMenuStrip";
            this.internalMenuStrip.Size = new System.Drawing.Size(198, 24);
            this.internalMenuStrip.TabIndex = 0;
            // 
            // ViewBar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.internalMenuStrip);
            this.Name = "ViewBar";
            this.Size = new System.Drawing.Size(198, 24);
            this.internalMenuStrip.ResumeLayout(false);
            this.internalMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Docked to fill the control and holds topItem as its single item.
        /// </summary>
        private BrariVanMenuStrip internalMenuStrip;
        /// <summary>
        /// The visible drop-down; its text shows the active view, its Tag holds that view, and its
        /// drop-down holds the commands and views.
        /// </summary>
        private BrariVanToolStripMenuItem topItem;
        private BrariVanToolStripMenuItem saveCurrentViewToolStripMenuItem;
        private BrariVanToolStripMenuItem saveCurrentViewAsToolStripMenuItem;
        private BrariVanToolStripMenuItem abandonChangesToCurrentViewToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem3;
        private BrariVanToolStripMenuItem systemViewsToolStripMenuItem;
        private BrariVanToolStripMenuItem publicViewsToolStripMenuItem;
        private BrariVanToolStripMenuItem manageViewsToolStripMenuItem;
        /// <summary>
        /// Marks where local views begin; its index plus one is the starting value of _insertIndex.
        /// </summary>
        private ToolStripSeparator privateViewsSeparator;
        #endregion
    }
}
