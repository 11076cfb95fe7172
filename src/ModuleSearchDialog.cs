/*
 * Runs a search over one entity type at a time and lets the user open the rows it returns. The
 * combo box lists the searchable items from every module that are visible and that the user may
 * view, and choosing one sets EntitySearchItem. That setter looks up the item's edit command,
 * which becomes the target of the accept button, the Open menu item and row double-clicks. Search
 * runs the item's search command and loads the first returned table into the grid. Grid selection
 * and focus then decide whether the edit command is enabled.
 */
namespace BrariVan.Application.Framework.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    using BrariVan.Application.Framework.AOM;
    using BrariVan.Framework.ErrorHandling;
    using BrariVan.Core.DataAccess;
    using BrariVan.Core.Security;
    using BrariVan.Application.Framework.WinForms.Properties;
    
    public class ModuleSearchDialog : BrariVanDialog
    {
        /// <summary>
        /// Metadata id of the localized label that goes before the item's display name in the
        /// window title.
        /// </summary>
        private const int DialogTitleMetadataId = 205;

        /// <summary>
        /// The entity type searched and edited; many handlers dereference it without a null check.
        /// </summary>
        private EntitySearchItem _entitySearchItem;
        /// <summary>
        /// Passed unchanged to the search command on every Search call.
        /// </summary>
        private Dictionary<string, object> _searchAttributes;        
        /// <summary>
        /// Rebuilt each time a non-null edit command is assigned.
        /// </summary>
        private CommandObserver _editItemObserver;
        private ApplicationCommand _editItemCommand;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private BrariVanLabeledTextBox searchTextBox;
        private BrariVanLabeledComboBox searchInComboBox;
        private BrariVanLabel resultsLabel;
        private TableLayoutOrganizer tableLayoutOrganizer1;
        private DialogButtonBar dialogButtonBar;
        private BrariVanGrid searchResultsGrid;
        private System.Windows.Forms.BindingSource entitySearchItemsBindingSource;
        private BrariVanContextMenuStrip _brariVanContextMenuStrip;
        private BrariVanToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private BrariVanButton searchButton;
        private BrariVanButton newButton;

        #region public properties

        protected override ErrorCode CloseErrorCode 
        {
            get { return WinFormErrorCode.ModuleSearchDialogCloseError; }
        }

        public string SearchText
        {
            get
            {
                return (searchTextBox.Text);
            }
            set
            {
                searchTextBox.Text = value;
            }
        }

        /// <summary>
        /// The setter resolves EditCommandName in the item's module. An empty name or an unknown
        /// command leaves EditItemCommand null and throws with the module name. The title is then
        /// formatted as label, a space and DisplayName, so a label "Search" and item "Orders" give
        /// "Search Orders". Assigning null changes neither the command nor the title.
        /// </summary>
        public EntitySearchItem EntitySearchItem
        {
            get
            {
                return _entitySearchItem;
            }
            set
            {
                _entitySearchItem = value;

                if(_entitySearchItem != null)
                {
                    EditItemCommand = GetCommand(_entitySearchItem.EditCommandName);

                    if(EditItemCommand == null)
                        throw new ApplicationErrorException(WinFormErrorCode.NoEditCommandForModule, _entitySearchItem.Module.Name);
                }

                if (_entitySearchItem != null)
                {
                    Text = string.Format("{0} {1}", Localizer.GetLabelLocalized(DialogTitleMetadataId), _entitySearchItem.DisplayName);
                }
            }
        }

        public Dictionary<string, object> SearchAttributes
        {
            get
            {
                return (_searchAttributes);
            }
            set
            {
                _searchAttributes = value;
            }
        }
        #endregion

        #region internal properties

        private CommandObserver EditItemObserver
        {
            get { return _editItemObserver; }
            set { _editItemObserver = value; }
        }

        /// <summary>
        /// Setting null returns early and keeps the previous observer. Otherwise the command gets
        /// the grid as its Data, and the accept button and Open menu item are registered with a
        /// fresh observer on it. Its enabled state is then recomputed from the current grid
        /// selection.
        /// </summary>
        private ApplicationCommand EditItemCommand
        {
            get { return _editItemCommand; }
            set
            {
                _editItemCommand = value;

                if (_editItemCommand == null)
                    return;

                _editItemCommand.Data = searchResultsGrid;

                EditItemObserver = new CommandObserver(_editItemCommand);
                EditItemObserver.Add(dialogButtonBar.AcceptButton);
                EditItemObserver.Add(openToolStripMenuItem);

                SetEditItemEnabledState();
            }
        }
        #endregion

        #region constructors and finalizers

        /// <summary>
        /// Listens to the inner TextBox so that Search and New follow each keystroke, and routes
        /// grid preview requests to the item's preview command.
        /// </summary>
        public ModuleSearchDialog()
        {
            InitializeComponent();
            Icon = Resources.search;
            searchResultsGrid.StoreFilter = false;

            searchTextBox.TextBox.TextChanged += new EventHandler(OnSearchTextChanged);
            searchResultsGrid.Previewing += new EventHandler<PreviewEventArgs>(searchResultsGrid_Previewing);
        }
        #endregion

        #region override

        /// <summary>
        /// Makes the button bar's cancel button the form's Escape button. It also sets the initial
        /// enabled states and the per-item metadata ids, both of which skip their work while no
        /// item is set.
        /// </summary>
        protected override void PreApplyMetadata()
        {
            base.PreApplyMetadata();

            CancelButton = dialogButtonBar.CancelButton;
            
            SetEditItemEnabledState();
            SetNewAndSearchButtonEnable();
            SetControlsMetadata();
        }

        /// <summary>
        /// Fills the combo box's binding source with the eligible search items.
        /// </summary>
        protected override void BindFormToData()
        {
            base.BindFormToData();

            
            InitializeSearchInCombobox();
        }

        /// <summary>
        /// Assigning SelectedItem can raise SelectedIndexChanged, which runs the EntitySearchItem
        /// setter again. With no item, the index is forced to -1 so the combo box shows nothing
        /// instead of the first bound entry.
        /// </summary>
        protected override void PostBindFormToData()
        {
            base.PostBindFormToData();

            searchInComboBox.SelectedItem = EntitySearchItem;

            if (EntitySearchItem == null)
                searchInComboBox.SelectedIndex = -1;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Copies the item's view settings into the grid before InitializeGrid loads the table with
        /// the current credentials. The handler is removed before it is added so repeated calls
        /// never attach it twice. In multi-select mode only the designer-wired SelectionChanged
        /// updates the edit state. Hidden fields are replaced only when the item lists some, so an
        /// empty list keeps the previous ones.
        /// </summary>
        private void InitializeGrid(DataTable gridDataTable)
        {
            searchResultsGrid.AllowPreviewing = EntitySearchItem.AllowPreviewing;
            searchResultsGrid.ActiveViewDefinition.TableName = EntitySearchItem.GridTableName;
            searchResultsGrid.ActiveViewDefinition.MetaDataKey = EntitySearchItem.MetaDataKey;
            searchResultsGrid.ViewKey = EntitySearchItem.GridViewKey;
            searchResultsGrid.MultiSelect = EntitySearchItem.MultiSelectOnEntitySearchDialog;
            searchResultsGrid.SelectedRowChanged -= searchResultsGrid_SelectedRowChanged;

            if (!searchResultsGrid.MultiSelect)
                searchResultsGrid.SelectedRowChanged += searchResultsGrid_SelectedRowChanged;
            
            if (EntitySearchItem.HiddenFields != null && EntitySearchItem.HiddenFields.Count > 0)
            {
                searchResultsGrid.ActiveViewDefinition.HiddenFields.Clear();
                foreach (string hiddenField in EntitySearchItem.HiddenFields)
                    searchResultsGrid.ActiveViewDefinition.HiddenFields.Add(new FieldObject(hiddenField));
            }
            
            searchResultsGrid.InitializeGrid(TDE.Credentials, gridDataTable);
        }
        

        /// <summary>
        /// Walks every module's items. An item is kept when it is visible and it either has no view
        /// operation or the user is authorized to execute that operation.
        /// </summary>
        private void InitializeSearchInCombobox()
        {
            EntitySearchItemCollection items = new EntitySearchItemCollection();
            bool isAuthorizedForSecureOperation;

            foreach (ApplicationModule module in TDE.Modules.Values)
            {
                foreach (EntitySearchItem item in module.EntitySearchItems)
                {
                    isAuthorizedForSecureOperation = item.ViewSecurableOperation == null ||
                                                     TDE.Security.IsAuthorizedForExecution(item.ViewSecurableOperation);

                    if (item.IsVisible && isAuthorizedForSecureOperation)
                        items.Add(item);
                }
            }

            // Clamps the drop-down height to 1..12 entries: 0 items give 1, 5 give 5 and 30 give
            // 12.
            searchInComboBox.ComboBox.MaxDropDownItems = Math.Max(1, Math.Min(items.Count, 12));

            entitySearchItemsBindingSource.DataSource = items;
        }

        /// <summary>
        /// Points the controls and dialog buttons at the current item's metadata ids; the Open menu
        /// item always uses a fixed id. Does nothing while no item is set.
        /// </summary>
        private void SetControlsMetadata()
        {
            if (EntitySearchItem != null)
            {
                SetMetadataId(searchTextBox, EntitySearchItem.EntitySearchMetadata.SearchTextBoxId);
                SetMetadataId(searchInComboBox, EntitySearchItem.EntitySearchMetadata.SearchInComboBoxId);
                SetMetadataId(searchButton, EntitySearchItem.EntitySearchMetadata.SearchButtonId);
                SetMetadataId(newButton, EntitySearchItem.EntitySearchMetadata.NewButtinId);
                SetMetadataId(resultsLabel, EntitySearchItem.EntitySearchMetadata.GridLabelId);

                dialogButtonBar.SetMetadataId(dialogButtonBar.HelpButton, EntitySearchItem.EntitySearchMetadata.HelpButtonId);
                dialogButtonBar.SetMetadataId(dialogButtonBar.AcceptButton, EntitySearchItem.EntitySearchMetadata.AcceptButtonIdForModuleSearch);
                dialogButtonBar.SetMetadataId(dialogButtonBar.CancelButton, EntitySearchItem.EntitySearchMetadata.CancelButtonId);

                SetMetadataId(openToolStripMenuItem, 728);
            }
        }

        /// <summary>
        /// Returns null for a null or empty name; otherwise looks the name up in the current item's
        /// module. Requires EntitySearchItem to be set.
        /// </summary>
        private ApplicationCommand GetCommand(string commandName)
        {
            if (string.IsNullOrEmpty(commandName))
                return null;

            ApplicationModule module = EntitySearchItem.Module;
            ApplicationCommand command = module.Commands[commandName];

            return command;
        }

        private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            SetEditItemEnabledState();
        }

        /// <summary>
        /// The edit command is enabled only when the view has rows, at least one is selected and a
        /// real row has focus (handle above -1). After RefreshData(null) empties the grid, RowCount
        /// is 0 and the command is disabled.
        /// </summary>
        private void SetEditItemEnabledState()
        {
            if (EditItemCommand == null)
                return;

            EditItemCommand.Enabled = (searchResultsGrid.ActiveView.RowCount > 0
                                       && searchResultsGrid.ActiveView.SelectedRowsCount > 0
                                       && searchResultsGrid.ActiveView.FocusedRowHandle > -1);
        }

        /// <summary>
        /// Search needs non-blank text, so "  " disables it. New starts disabled and then mirrors
        /// the Enabled flag of the item's create command, when the item names one.
        /// </summary>
        private void SetNewAndSearchButtonEnable()
        {
            //if the search bix has text
            bool searchTextEnabled = (searchTextBox.Text.Trim().Length > 0);

            searchButton.Enabled = searchTextEnabled;
            newButton.Enabled = false;

            if (EntitySearchItem != null && !string.IsNullOrEmpty(EntitySearchItem.CreateCommandName))
            {
                CreateEntityCommand createEntityCommand = (CreateEntityCommand) GetCommand(EntitySearchItem.CreateCommandName);

                newButton.Enabled = createEntityCommand.Enabled;
            }
        }
        #endregion

        #region event handlers

        private void searchResultsGrid_SelectedRowChanged(object sender, RowChangedEventArgs e)
        {
            SetEditItemEnabledState();
        }

        /// <summary>
        /// Marked handled up front, so when the item names no preview command the event comes back
        /// handled. When a command exists, it gets the grid and its boolean Result decides Handled.
        /// </summary>
        private void searchResultsGrid_Previewing(object sender, PreviewEventArgs e)
        {
            e.Handled = true;

            ApplicationCommand command = GetCommand(EntitySearchItem.ShowItemPreviewCommandName);

            if (command != null)
            {
                command.Data = searchResultsGrid;
                command.Execute(this);

                e.Handled = (bool)command.Result;
            }
        }

        /// <summary>
        /// Each non-null selected row goes through the data-row conversion command, and the results
        /// are collected in the order the rows are enumerated. If any conversion returns null, a
        /// localized message is shown and the edit command does not run. With no selected rows the
        /// edit command still runs, with an empty argument list.
        /// </summary>
        private void OnEditEntity(object sender, EventArgs e)
        {
            List<object> args = new List<object>();
            ApplicationCommand command;

            foreach (BrariVanDataRow dataRow in searchResultsGrid.SelectedDataRows)
            {
                if (dataRow != null)
                {                    
                    command = GetCommand(EntitySearchItem.DataRowConversionCommandName);
                    command.Data = dataRow;

                    command.Execute(this);

                    if(command.Result == null)
                    {
                        TDE.ShowDialog(Localizer.GetLabelLocalized(4701), Localizer.GetLabelLocalized(4700));

                        return;
                    }

                    args.Add(command.Result);
                }
            }

            EditItemCommand.ArgumentList = args;
            EditItemCommand.Data = searchResultsGrid;         
            EditItemCommand.Execute(this);
        }

        private void dialogButtonBar_HelpButtonClick(object sender, EventArgs e)
        {
            Help();
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void searchResultsGrid_DoubleClick(object sender, EventArgs e)
        {
            OnEditEntity(sender, e);
        }

        /// <summary>
        /// A null selection, as with index -1, is ignored. Assigning EntitySearchItem can throw
        /// when the item has no edit command. An initialized grid gets a fresh view so the previous
        /// item's layout is not reused. Auto-saving of views stays off until a search returns a
        /// table, and RefreshData(null) clears the old results.
        /// </summary>
        private void searchInComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (searchInComboBox.SelectedItem != null)
            {
                EntitySearchItem = (EntitySearchItem) searchInComboBox.SelectedItem;

                SetControlsMetadata();

                if (searchResultsGrid.IsInitialized == true)
                {
                    var gridView = new BrariVanGridView();
                    gridView.OptionsView.ShowIndicator = false;
                    searchResultsGrid.ViewManager.ActiveView = gridView;
                }

                searchResultsGrid.ViewManager.AutoSaveViews = false;
                searchResultsGrid.RefreshData(null);
                SetEditItemEnabledState();
            }
        }

        /// <summary>
        /// Releases the edit command's reference to the grid before the dialog closes.
        /// </summary>
        private void OnCloseForm(object sender, EventArgs e)
        {
            if (_editItemCommand != null)
                _editItemCommand.Data = null;

            Close();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            OnEditEntity(sender, e);
        }

        /// <summary>
        /// Cancels the menu while the grid has no data source, which holds until a search has
        /// returned a table.
        /// </summary>
        private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (searchResultsGrid.Grid.DataSource == null)
                e.Cancel = true;

            SetEditItemEnabledState();
        }

        private void OnSearchTextChanged(object sender, EventArgs e)
        {
           SetNewAndSearchButtonEnable();
        }

        /// <summary>
        /// Acts only when the item has an add-on-the-fly operation, the create command is enabled
        /// and the user may execute that operation. The search text is read before Close, then
        /// passed as EntityName to the create command, which runs with "AddOnTheFly" arguments.
        /// </summary>
        private void newButton_Click(object sender, EventArgs e)
        {
            CreateEntityCommand command = (CreateEntityCommand)GetCommand(EntitySearchItem.CreateCommandName);

            if (EntitySearchItem.AddOnTheFlySecurableOperation != null
                && command.Enabled
                && TDE.Security.IsAuthorized(TDE.Credentials, EntitySearchItem.AddOnTheFlySecurableOperation, SecurableOperationPermission.Execute))
            {
                string searchString = SearchText;
                Close();

                CommandExecutionEventArgs args = new CommandExecutionEventArgs("AddOnTheFly");
                command.EntityName = searchString;

                command.Execute(this, args);
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Throws when the item's module has no search command by that name. Only the first table
        /// of a DataSet result is shown. The first table initializes the grid, and later ones
        /// refresh it. A non-DataSet result or a DataSet with no tables clears the grid, and view
        /// auto-saving is switched on only after a table arrives.
        /// </summary>
        public void Search()
        {
            SearchCommand command = (SearchCommand)GetCommand(EntitySearchItem.SearchCommandName);

            if(command == null)
                throw new ApplicationErrorException(WinFormErrorCode.NoSearchCommandForModule, EntitySearchItem.Module.Name);

            command.SearchString = SearchText;
            command.SearchAttributes = SearchAttributes;
            command.Execute(this);

            DataSet ds = command.Result as DataSet;
            DataTable gridDataTable = null;

            if (ds != null && ds.Tables.Count > 0)
            {
                gridDataTable = ds.Tables[0];

                if (searchResultsGrid.Grid.DataSource == null)
                {
                    InitializeGrid(gridDataTable);
                }
                else
                {
                    searchResultsGrid.RefreshData(gridDataTable);
                }

                searchResultsGrid.ViewManager.AutoSaveViews = true;
            }
            else
                searchResultsGrid.RefreshData(gridDataTable);


            SetEditItemEnabledState();
        }
        #endregion


        /// <summary>
        /// Builds the controls, the three-column layout and the metadata id trees. The form's
        /// AcceptButton is the Search button, so Enter runs a search, while the button bar's accept
        /// click opens the selection.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer20 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
            BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer20 = new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
            BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer21 = new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf30 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf31 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf32 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf33 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf34 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf35 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf36 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf37 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer21 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
            BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer22 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
            BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer22 = new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
            BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer23 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf38 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf39 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf40 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            this.openToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
            this.searchButton = new BrariVan.Application.Framework.WinForms.BrariVanButton();
            this.newButton = new BrariVan.Application.Framework.WinForms.BrariVanButton();
            this.searchTextBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledTextBox();
            this.searchInComboBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledComboBox();
            this.entitySearchItemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.resultsLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.searchResultsGrid = new BrariVan.Application.Framework.WinForms.BrariVanGrid();
            this._brariVanContextMenuStrip = new BrariVan.Application.Framework.WinForms.BrariVanContextMenuStrip(this.components);
            this.dialogButtonBar = new BrariVan.Application.Framework.WinForms.DialogButtonBar();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutOrganizer1 = new BrariVan.Application.Framework.WinForms.TableLayoutOrganizer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.entitySearchItemsBindingSource)).BeginInit();
            this._brariVanContextMenuStrip.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // searchButton
            // 
            this.searchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.searchButton.AutoSize = true;
            this.searchButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.searchButton.Location = new System.Drawing.Point(10, 13);
            this.searchButton.Margin = new System.Windows.Forms.Padding(0);
            this.searchButton.MaximumSize = new System.Drawing.Size(200, 23);
            this.searchButton.MinimumSize = new System.Drawing.Size(75, 23);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 0;
            this.searchButton.Text = "Search";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // newButton
            // 
            this.newButton.AutoSize = true;
            this.newButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.newButton.Location = new System.Drawing.Point(95, 13);
            this.newButton.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.newButton.MaximumSize = new System.Drawing.Size(200, 23);
            this.newButton.MinimumSize = new System.Drawing.Size(75, 23);
            this.newButton.Name = "newButton";
            this.newButton.Size = new System.Drawing.Size(75, 23);
            this.newButton.TabIndex = 1;
            this.newButton.Text = "New";
            this.newButton.UseVisualStyleBackColor = true;
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // searchTextBox
            // 
            this.searchTextBox.Caption = "Search for:";
            this.searchTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.searchTextBox.FormKey = null;
            this.searchTextBox.HasPaddingForErrorIcon = false;
            this.searchTextBox.Location = new System.Drawing.Point(0, 0);
            this.searchTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(259, 36);
            this.searchTextBox.TabIndex = 0;
            // 
            // searchInComboBox
            // 
            this.searchInComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.searchInComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.searchInComboBox.Caption = "in";
            this.searchInComboBox.DataSource = this.entitySearchItemsBindingSource;
            this.searchInComboBox.DisplayMember = "DisplayName";
            this.searchInComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchInComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchInComboBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.searchInComboBox.FormKey = null;
            this.searchInComboBox.HasPaddingForErrorIcon = false;
            this.searchInComboBox.Location = new System.Drawing.Point(269, 0);
            this.searchInComboBox.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.searchInComboBox.Name = "searchInComboBox";
            this.searchInComboBox.Size = new System.Drawing.Size(249, 36);
            this.searchInComboBox.TabIndex = 1;
            this.searchInComboBox.SelectedIndexChanged += new System.EventHandler(this.searchInComboBox_SelectedIndexChanged);
            // 
            // entitySearchItemsBindingSource
            // 
            this.entitySearchItemsBindingSource.DataMember = "EntitySearchItems";
            this.entitySearchItemsBindingSource.DataSource = typeof(BrariVan.Application.Framework.AOM.ApplicationModule);
            // 
            // resultsLabel
            // 
            this.resultsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.resultsLabel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.resultsLabel, 3);
            this.resultsLabel.Location = new System.Drawing.Point(0, 46);
            this.resultsLabel.Margin = new System.Windows.Forms.Padding(0, 10, 5, 2);
            this.resultsLabel.Name = "resultsLabel";
            this.resultsLabel.Size = new System.Drawing.Size(772, 13);
            this.resultsLabel.TabIndex = 3;
            this.resultsLabel.Text = "Results:";
            // 
            // searchResultsGrid
            // 
            this.searchResultsGrid.AllowReturnAllRecords = false;
            this.searchResultsGrid.AllowPreviewing = false;
            this.searchResultsGrid.AllowViewManagement = false;
            this.tableLayoutPanel1.SetColumnSpan(this.searchResultsGrid, 3);
            this.searchResultsGrid.ContextMenuStrip = this._brariVanContextMenuStrip;
            this.searchResultsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchResultsGrid.Location = new System.Drawing.Point(3, 64);
            metadataContainer20.ComponentName = "internalMenuStrip";
            metadataLinkableContainer20.ComponentName = null;
            metadataLinkableContainer20.Id = -1;
            metadataContainer20.MetadataIds.Add(metadataLinkableContainer20);
            this.searchResultsGrid.MetadataIds.Add(metadataContainer20);
            this.searchResultsGrid.Name = "searchResultsGrid";
            this.searchResultsGrid.Renderer.Source = null;
            this.searchResultsGrid.SaveSettings = true;
            this.searchResultsGrid.ShowIndicator = false;
            this.searchResultsGrid.ShowStatus = true;
            this.searchResultsGrid.Size = new System.Drawing.Size(771, 441);
            this.searchResultsGrid.StoreFilter = false;
            this.searchResultsGrid.TabIndex = 4;
            this.searchResultsGrid.ViewKey = "ModuleSearch.searchResultsGrid";
            this.searchResultsGrid.DoubleClick += new System.EventHandler(this.searchResultsGrid_DoubleClick);
            this.searchResultsGrid.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
            this.searchResultsGrid.ConsolidateMetadataIds();
            // 
            // _brariVanContextMenuStrip
            // 
            this._brariVanContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem});
            metadataLinkableContainer21.ComponentName = null;
            metadataLinkableContainer21.Id = -1;
            metadataLinkableContainer21.ThisComponent = this.openToolStripMenuItem;
            this._brariVanContextMenuStrip.MetadataIds.Add(metadataLinkableContainer21);
            this._brariVanContextMenuStrip.Name = "_brariVanContextMenuStrip";
            this._brariVanContextMenuStrip.Size = new System.Drawing.Size(112, 26);
            this._brariVanContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuOpening);
            // 
            // dialogButtonBar
            // 
            this.dialogButtonBar.AcceptResult = System.Windows.Forms.DialogResult.OK;
            this.dialogButtonBar.AutoSize = true;
            this.dialogButtonBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dialogButtonBar.CancelResult = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonBar.CausesValidation = false;
            this.dialogButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtonBar.Location = new System.Drawing.Point(10, 518);
            this.dialogButtonBar.Margin = new System.Windows.Forms.Padding(0);
            metadataLeaf30.ComponentName = "helpButton";
            metadataLeaf30.Id = 210;
            metadataLeaf31.ComponentName = "cancelButton";
            metadataLeaf31.Id = 712;
            metadataLeaf32.ComponentName = "acceptButton";
            metadataLeaf32.Id = 211;
            this.dialogButtonBar.MetadataIds.Add(metadataLeaf30);
            this.dialogButtonBar.MetadataIds.Add(metadataLeaf31);
            this.dialogButtonBar.MetadataIds.Add(metadataLeaf32);
            this.dialogButtonBar.MinimumSize = new System.Drawing.Size(300, 23);
            this.dialogButtonBar.Name = "dialogButtonBar";
            this.dialogButtonBar.Padding = new System.Windows.Forms.Padding(0, 20, 5, 0);
            this.dialogButtonBar.Size = new System.Drawing.Size(777, 44);
            this.dialogButtonBar.TabIndex = 5;
            this.dialogButtonBar.CancelButtonClick += new System.EventHandler(this.OnCloseForm);
            this.dialogButtonBar.AcceptButtonClick += new System.EventHandler(this.OnEditEntity);
            this.dialogButtonBar.HelpButtonClick += new System.EventHandler(this.dialogButtonBar_HelpButtonClick);
            this.dialogButtonBar.ConsolidateMetadataIds();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.searchTextBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.searchInComboBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.resultsLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.searchResultsGrid, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 10);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(777, 508);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.searchButton);
            this.flowLayoutPanel1.Controls.Add(this.newButton);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(518, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(10, 13, 0, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(259, 36);
            this.flowLayoutPanel1.TabIndex = 5;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // tableLayoutOrganizer1
            // 
            this.tableLayoutOrganizer1.IsSettingTabIndexes = true;
            // 
            // ModuleSearchDialog
            // 
            this.AcceptButton = this.searchButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 572);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.dialogButtonBar);
            this.FormMetadataId = -1;
            this.HelpContextId = 11;
            this.MaximizeBox = true;
            metadataLeaf33.ComponentName = "searchButton";
            metadataLeaf33.Id = -1;
            metadataLeaf33.ThisComponent = this.searchButton;
            metadataLeaf34.ComponentName = "newButton";
            metadataLeaf34.Id = -1;
            metadataLeaf34.ThisComponent = this.newButton;
            metadataLeaf35.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf35.Id = 206;
            metadataLeaf35.ThisComponent = this.searchTextBox;
            metadataLeaf36.ComponentName = "BrariVanLabeledComboBox";
            metadataLeaf36.Id = 207;
            metadataLeaf36.ThisComponent = this.searchInComboBox;
            metadataLeaf37.ComponentName = "resultsLabel";
            metadataLeaf37.Id = 209;
            metadataLeaf37.ThisComponent = this.resultsLabel;
            metadataContainer21.ComponentName = "BrariVanGrid";
            metadataContainer22.ComponentName = "internalMenuStrip";
            metadataLinkableContainer22.ComponentName = null;
            metadataLinkableContainer22.Id = -1;
            metadataLinkableContainer22.ThisComponent = null;
            metadataContainer22.MetadataIds.Add(metadataLinkableContainer22);
            metadataContainer22.ThisComponent = null;
            metadataContainer21.MetadataIds.Add(metadataContainer22);
            metadataContainer21.ThisComponent = this.searchResultsGrid;
            metadataContainer23.ComponentName = "DialogButtonBar";
            metadataLeaf38.ComponentName = "helpButton";
            metadataLeaf38.Id = 210;
            metadataLeaf38.ThisComponent = null;
            metadataLeaf39.ComponentName = "cancelButton";
            metadataLeaf39.Id = 712;
            metadataLeaf39.ThisComponent = null;
            metadataLeaf40.ComponentName = "acceptButton";
            metadataLeaf40.Id = 211;
            metadataLeaf40.ThisComponent = null;
            metadataContainer23.MetadataIds.Add(metadataLeaf38);
            metadataContainer23.MetadataIds.Add(metadataLeaf39);
            metadataContainer23.MetadataIds.Add(metadataLeaf40);
            metadataContainer23.ThisComponent = this.dialogButtonBar;
            this.MetadataIds.Add(metadataLeaf33);
            this.MetadataIds.Add(metadataLeaf34);
            this.MetadataIds.Add(metadataLeaf35);
            this.MetadataIds.Add(metadataLeaf36);
            this.MetadataIds.Add(metadataLeaf37);
            this.MetadataIds.Add(metadataContainer21);
            this.MetadataIds.Add(metadataContainer23);
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(544, 350);
            this.Name = "ModuleSearchDialog";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 5, 10);
            this.ShowIcon = true;
            this.ShowInTaskbar = true;
            this.Text = "Module Search Dialog";
            ((System.ComponentModel.ISupportInitialize)(this.entitySearchItemsBindingSource)).EndInit();
            ((System.Configuration.IPersistComponentSettings)(this.searchResultsGrid)).LoadComponentSettings();
            this._brariVanContextMenuStrip.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Disposes the container that owns the binding source, context menu and layout organizer,
        /// then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }
    }
}
