/*
 * A search dialog that runs the search command named by an EntitySearchItem, shows the results in
 * a grid, and hands the chosen rows to a conversion command whose result is exposed as
 * SelectedEntity when the dialog closes with OK. All commands are looked up by name in the
 * EntitySearchItem's module, so EntitySearchItem must be set before metadata is applied and before
 * the form loads. A search starts from the Search button (also the form's Enter key), or once at
 * startup through preSearchTimer when ShowAllResultsOnStartup is set. The first search initializes
 * the grid and later searches only refresh it. The Accept button tracks row selection, and the New
 * button creates an entity through a create command when the user holds Create permission.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.Data;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.BOM;
using BrariVan.Core.Security;
using BrariVan.Utility.Common;

namespace BrariVan.Application.Framework.WinForms
{
	public class EntitySearchDialog : BrariVanDialog
	{
		// Private Constants ---------------------------------------------------
		private const string AllResultsSearchText = "*";
		/// <summary>
		/// Metadata id of the localized text shown when nothing matches; ShowOrHideGrid uses that
		/// text as a format string with the search text as its argument.
		/// </summary>
		private const int NoMatchesFoundLabelMetadataId = 5079;

		// Public Methods ------------------------------------------------------
		public EntitySearchDialog()
		{
			InitializeComponent();
			this.Icon = Framework.WinForms.Properties.Resources.search;

			searchResultsGrid.StoreFilter = false;
			// Changing the view can change the selected row, so the Accept button state is
			// recomputed here.
			gridViewComboBox.ViewComboBox.SelectedIndexChanged += new EventHandler(ViewComboBox_SelectedIndexChanged);

			//gets the localized label. This message is shown if no rows are found in the grid.
			_noMatchesFoundLabel = Localizer.GetLabelLocalized(NoMatchesFoundLabelMetadataId);
		}

		#region Event Handlers

		private void ViewComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.SetEditButtonEnabledState();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Filled by a conversion command or by the New button's create command. If Accept is
		/// pressed with no selection, it keeps whatever value it held before.
		/// </summary>
		public Object SelectedEntity
		{
			 get { return _selectedEntity; }
			 set { _selectedEntity = value; }
		}

		public string SearchText
		{
			get { return searchTextBox.Text; }
			set { searchTextBox.Text = value; }
		}

		public Dictionary<string, object> SearchAttributes
		{
			get { return _searchAttributes; }
			set { _searchAttributes = value; }
		}

		/// <summary>
		/// Assigning an item applies its help id, New button, view drop-down, startup-search and
		/// default-view settings at once; assigning null leaves the earlier settings in place.
		/// </summary>
		public EntitySearchItem EntitySearchItem
		{
			get { return _entitySearchItem; }
			set
			{
				_entitySearchItem = value;
				if (_entitySearchItem != null)
				{
					HelpContextId = _entitySearchItem.HelpContextId;
					ShowNewButton(_entitySearchItem.ShowNewButtonOnEntitySearchDialog);
					// Both this setter and AddOnTheFlySecurableOperation recompute the New button
					// state, so the two can be set in either order.
					newButton.Enabled = HasRightsToAdd();
					ShowSystemViewDropDown(_entitySearchItem.ShowSystemViewDropDownOnEntitySearchDialog);
					ShowAllResultsOnStartup = _entitySearchItem.ShowAllResultsOnStartupOnEntitySearchDialog;
					GridViewComboSystemViewName = _entitySearchItem.DefaultViewNameForSystemViewDropDownOnEntitySearchDialog;
				}

			}
		}
		/// <summary>
		/// True only when a create command name is set, the command is found and enabled, a
		/// securable operation is assigned, and the current credentials are authorized for Create
		/// on it.
		/// </summary>
		private Boolean HasRightsToAdd()
		{
			Boolean hasRights = false;

			if (_entitySearchItem != null && _entitySearchItem.CreateCommandName != null)
			{
				CreateEntityCommand cmd = (CreateEntityCommand)GetCommand(_entitySearchItem.CreateCommandName);
				if (_addOnTheFlySecurableOperation != null && cmd != null
					&& cmd.Enabled
					&& TDE.Security.IsAuthorized(TDE.Credentials, _addOnTheFlySecurableOperation, SecurableOperationPermission.Create))
				{
					hasRights = true;
				}
			}
			return hasRights;
		}

		protected override ErrorCode CloseErrorCode { get { return WinFormErrorCode.EntitySearchDialogCloseError; } }

		[System.ComponentModel.DefaultValue((string)null)]
		[System.ComponentModel.Browsable(false)]
		public SecurableOperation AddOnTheFlySecurableOperation
		{
			get { return _addOnTheFlySecurableOperation; }
			set 
			{
				_addOnTheFlySecurableOperation = value;
				newButton.Enabled = HasRightsToAdd();
			}
		}

		public Boolean ShowAllResultsOnStartup
		{
			get { return _showAllResultsOnStartup; }
			set { _showAllResultsOnStartup = value; }
		}

		public string GridViewComboSystemViewName
		{
			get { return _gridViewComboSystemViewName; }
			set { _gridViewComboSystemViewName = value; }
		}

		public RenderType PreviewPaneRenderType
		{
			get { return searchResultsGrid.ActiveRenderType; }
			set { searchResultsGrid.ActiveRenderType = value; }
		}

		public Boolean HideKeyFields
		{
			get { return _hideKeyFields; }
			set { _hideKeyFields = value; }
		}

		#endregion

		#region Public form methods

		/// <summary>
		/// Runs before metadata is applied. It empties the grid and disables Accept until a row is
		/// selected, makes Enter run a search instead of accepting, and maps Esc to the button
		/// bar's Cancel button.
		/// </summary>
		protected override void PreApplyMetadata()
		{
			base.PreApplyMetadata();

			searchResultsGrid.Grid.DataSource = null;
			dialogButtonBar.AcceptButton.Enabled = false;
			AcceptButton = searchButton;
			CancelButton = dialogButtonBar.CancelButton;

			SetControlsMetadata();
			SetupGrid();
		}

		protected override void PostBindFormToData()
		{
			// The search is left to preSearchTimer_Tick, which fires on the message loop after the
			// timer interval instead of running inside this override.
			if (ShowAllResultsOnStartup == true)
			{
				preSearchTimer.Enabled = true;
			}
		}
		
		public void ShowDescriptionLabel(Boolean isShown)
		{
			descriptionLabel.Visible = isShown;
		}

		public void ShowNewButton(Boolean isShown)
		{
			newButton.Visible = isShown;
		}

		/// <summary>
		/// The view drop-down and the grid label take turns: exactly one of the two is visible.
		/// </summary>
		public void ShowSystemViewDropDown(Boolean isShown)
		{
			gridViewComboBox.Visible = isShown;
			gridLabel.Visible = !isShown;            
		}

		#endregion

		#region Internal Dialog Methods --------------------------------

		/// <summary>
		/// Reads EntitySearchItem.EntitySearchMetadata without a null check, so the item and its
		/// metadata must already be assigned.
		/// </summary>
		private void SetControlsMetadata()
		{
			FormMetadataId = EntitySearchItem.EntitySearchMetadata.FormId;
			SetMetadataId(gridLabel, EntitySearchItem.EntitySearchMetadata.GridLabelId);
			SetMetadataId(descriptionLabel, EntitySearchItem.EntitySearchMetadata.DescriptionLabelId);
			SetMetadataId(searchButton, EntitySearchItem.EntitySearchMetadata.SearchButtonId);
			SetMetadataId(newButton, EntitySearchItem.EntitySearchMetadata.NewButtinId);
            SetMetadataId(gridViewComboBox, EntitySearchItem.EntitySearchMetadata.GridViewComboBoxId);
            dialogButtonBar.SetMetadataId(dialogButtonBar.HelpButton, EntitySearchItem.EntitySearchMetadata.HelpButtonId);
			dialogButtonBar.SetMetadataId(dialogButtonBar.AcceptButton, EntitySearchItem.EntitySearchMetadata.AcceptButtonIdForEntitySearch);
			dialogButtonBar.SetMetadataId(dialogButtonBar.CancelButton, EntitySearchItem.EntitySearchMetadata.CancelButtonId);
			SetMetadataId(searchTextBox, EntitySearchItem.EntitySearchMetadata.SearchTextBoxId);
		}

		private void SetupGrid()
		{
			// Previewing is wired only when a preview command is configured; otherwise the grid
			// keeps its own preview behaviour.
			if (!string.IsNullOrEmpty(EntitySearchItem.ShowItemPreviewCommandName))
			{
				searchResultsGrid.Previewing += new EventHandler<PreviewEventArgs>(searchResultsGrid_Previewing);
			}

			searchResultsGrid.ActiveViewDefinition.TableName = EntitySearchItem.GridTableName;
			searchResultsGrid.ActiveViewDefinition.MetaDataKey = EntitySearchItem.MetaDataKey;
			searchResultsGrid.ViewKey = EntitySearchItem.GridViewKey;
			searchResultsGrid.MultiSelect = EntitySearchItem.MultiSelectOnEntitySearchDialog;
			
			// It's necessary to remove any existing event handlers as we are letting the EntitySearch action use
			// different types of dialogs and this can cause the event to be fired multiple times
			searchResultsGrid.SelectedRowChanged -= new EventHandler<RowChangedEventArgs>(searchResultsGrid_SelectedRowChanged);
			// In single-select mode the Accept state follows SelectedRowChanged. In both modes
			// OnSelectionChanged, wired in InitializeComponent, also updates it.
			if (!searchResultsGrid.MultiSelect)
			{
				searchResultsGrid.SelectedRowChanged += new EventHandler<RowChangedEventArgs>(searchResultsGrid_SelectedRowChanged);
			}
            
            //populate hidden fields
            if (EntitySearchItem.HiddenFields != null && EntitySearchItem.HiddenFields.Count > 0) 
            {
                searchResultsGrid.ActiveViewDefinition.HiddenFields.Clear();
                foreach (String hiddenField in EntitySearchItem.HiddenFields)
                {
                    searchResultsGrid.ActiveViewDefinition.HiddenFields.Add(new FieldObject(hiddenField));
                }
            }
		}

		/// <summary>
		/// The preview command receives the whole grid, and its Result, which must be a Boolean,
		/// decides whether the grid's own preview is suppressed.
		/// </summary>
		void searchResultsGrid_Previewing(object sender, PreviewEventArgs e)
		{
			ApplicationCommand command = GetCommand(EntitySearchItem.ShowItemPreviewCommandName);
			if (command != null)
			{
				command.Data = this.searchResultsGrid;
				command.Execute(this);
				e.Handled = (Boolean)command.Result;
			}
		}

		private void searchResultsGrid_SelectedRowChanged(object sender, RowChangedEventArgs e)
		{
			SetEditButtonEnabledState();
		}

		private void dialogButtonBar_HelpButtonClick(object sender, EventArgs e)
		{
			Help();
		}

		/// <summary>
		/// The conversion depends on the grid mode: an array of rows in multi-select, a single row
		/// otherwise. The dialog closes with OK either way.
		/// </summary>
		private void dialogButtonBar_AcceptButtonClick(object sender, EventArgs e)
		{
			if (searchResultsGrid.MultiSelect)
			{
				ConvertDataRowsToListOfEntityIds();
			}
			else
			{
				ConvertDataRowToEntity();
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void ConvertDataRowsToListOfEntityIds()
		{
			BrariVanDataRow[] dataRows = searchResultsGrid.SelectedDataRows;
			// Conversion runs only when at least one row is returned and the grid reports a
			// selection; otherwise SelectedEntity is not changed.
			if (dataRows != null && dataRows.Length > 0 && searchResultsGrid.IsRowSelected == true)
			{
                ApplicationCommand command = GetCommand(EntitySearchItem.DataRowConversionCommandName);
                command.Data = dataRows;
                command.Execute(this);
                SelectedEntity = command.Result;
			}
		}

		private void ConvertDataRowToEntity()
		{
			BrariVanDataRow dataRow = searchResultsGrid.SelectedDataRow;
			if (dataRow != null && searchResultsGrid.IsRowSelected == true)
			{
				ApplicationCommand command = GetCommand(EntitySearchItem.DataRowConversionCommandName);
				command.Data = (Object)dataRow;
				command.Execute(this);
				SelectedEntity = command.Result;
			}
		}

		private void searchResultsGrid_ViewDoubleClick(object sender, EventArgs e)
		{
			// A double-click with no selected row does nothing, so clicking empty grid space does
			// not close the dialog.
			if (searchResultsGrid.SelectedDataRowCount > 0)
			{
				this.dialogButtonBar_AcceptButtonClick(sender, e);
			}
		}

		private void searchButton_Click(object sender, EventArgs e)
		{
			ExecuteSearchAndShowResults(SearchText);
		}

		private void ExecuteSearchAndShowResults(string searchText)
		{
			SearchCommand command = (SearchCommand)GetCommand(EntitySearchItem.SearchCommandName);

			// For example, an empty or null search text becomes "*", which asks for all results.
			if (ValueUtility.IsEmptyOrNullString(searchText) == true)
			{
				searchText = AllResultsSearchText;
			}

			command.SearchString = searchText;
			command.SearchAttributes = this.SearchAttributes;
			command.Execute(this);

			Object results = null;
			// A DataSet yields its first table. A DataSet with no tables leaves results null. Any
			// other non-null result, such as a DataTable or a list, goes to the grid unchanged.
			if (command.Result != null)
			{
				DataSet ds = command.Result as DataSet;
				if (ds != null && ds.Tables.Count > 0)
				{
					results = ds.Tables[0];
				}
				else if(ds == null)
				{
					results = command.Result;
				}
			}

			// when the grid is empty, initialize it, else refresh it.
			if (searchResultsGrid.Grid.DataSource == null)
			{
				searchResultsGrid.InitializeGrid(TDE.Credentials, results);
				if (EntitySearchItem.ShowPreviewPaneWhenSearchCompleted == true && searchResultsGrid.PreviewPaneLocation == PreviewLocation.None)
				{
					searchResultsGrid.PreviewPaneLocation = PreviewLocation.Bottom;
				}
				InitializeGridViewComboBoxToDefaultView();
			}
			else
			{
				searchResultsGrid.RefreshData(results);
			}

			ShowOrHideGrid();

			SetEditButtonEnabledState();
		}

		/// <summary>
		/// Swaps between the results grid and the "nothing to show" panel, which share the same
		/// layout cell.
		/// </summary>
		private void ShowOrHideGrid()
		{
			Boolean show = true;
			try
			{
				show = searchResultsGrid.Grid.GetDataSourceItemCount() > 0;
			}
			catch
			{
				// default to TRUE if there is an error checking the underlying datasource
				show = true;	
			}

			//do this if the existence of data changes.
			if (searchResultsGrid.Visible != show)
			{
				searchResultsGrid.Visible = show;
				nothingToShowPanel.Visible = !show;
			}

			//do this every time.
			if (nothingToShowPanel.Visible == true)
			{
				// Updated after every search while the panel shows, so the message always names
				// the latest search text.
				nothingToShowLabel.Text = string.Format(_noMatchesFoundLabel, SearchText);
			}
		}

		private void InitializeGridViewComboBoxToDefaultView()
		{
			// Applied at most once per dialog, and only when the combo is visible, already holds
			// views and a default name was given; if any condition fails it is retried on a later
			// first-time initialization.
			if (gridViewComboBox.Visible && _isGridViewComboSystemViewNameInitialized == false 
				&&	gridViewComboBox.ViewComboBox.Items.Count > 0 
				&&	GridViewComboSystemViewName != null)
			{
				gridViewComboBox.SelectViewByName(GridViewComboSystemViewName);
				_isGridViewComboSystemViewNameInitialized = true;
			}
		}

		/// <summary>
		/// Authorization is rechecked at click time. Without a securable operation, or without
		/// permission, DialogResult is None and the dialog stays open.
		/// </summary>
		private void newButton_Click(object sender, EventArgs e)
		{
			CreateEntityCommand cmd = (CreateEntityCommand)GetCommand(EntitySearchItem.CreateCommandName);
			if (AddOnTheFlySecurableOperation != null)
			{
				if (cmd.Enabled == true
					&&	TDE.Security.IsAuthorized(TDE.Credentials, AddOnTheFlySecurableOperation, SecurableOperationPermission.Create))
				{
					// The current search text is passed to the create command as its EntityName.
					string entityType = SearchText;
					CommandExecutionEventArgs args = new CommandExecutionEventArgs("AddOnTheFly");
					cmd.EntityName = entityType;
					cmd.Execute(this, args);
					// The dialog closes with the new entity only if the create command did not set
					// Cancel on the event args.
					if (args.Cancel == false)
					{
						SelectedEntity = cmd.NewEntityInfo;
						this.DialogResult = DialogResult.OK;
						this.Close();
					}
				}
				else
				{
					this.DialogResult = DialogResult.None;
					return;
				}
			}
			else
			{
				this.DialogResult = DialogResult.None;
			}
		}


		#endregion

		#region protected Methods

		/// <summary>
		/// Runs after PreApplyMetadata. It takes the grid's single key field from the conversion
		/// command's KeyField, so that command must be a GetEntityFromDataRowCommand.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			searchResultsGrid.AllowViewManagement = false;
			searchResultsGrid.ShowIndicator = false;      
			searchResultsGrid.PreviewPaneLocation = PreviewLocation.None;

			//set the key field to be hidden
			GetEntityFromDataRowCommand cmd = (GetEntityFromDataRowCommand)GetCommand(EntitySearchItem.DataRowConversionCommandName);
			searchResultsGrid.ActiveViewDefinition.KeyFields.Clear();
			searchResultsGrid.ActiveViewDefinition.KeyFields.Add(new FieldObject(cmd.KeyField));
            // Key fields are hidden unless HideKeyFields was set to false before load.
            searchResultsGrid.ActiveViewDefinition.HideKeyFields = HideKeyFields;

			searchTextBox.Focus();

			//This is done so that there's not a flicker when the dialog
			//first opens up
			searchResultsGrid.Grid.DataSource = null;
			searchResultsGrid.Visible = false;
			dialogButtonBar.AcceptButton.Enabled = false;
            
		} 

		#endregion

		#region private methods -- Command methods --------------------------------------

		/// <summary>
		/// Looks a command up by name in the current item's module. Every caller depends on
		/// EntitySearchItem and its Module being set.
		/// </summary>
		private ApplicationCommand GetCommand(string commandName)
		{
			ApplicationModule module = this.EntitySearchItem.Module;
			ApplicationCommand apCmd = module.Commands[commandName];
			return apCmd;
			             
		}

		private void SetEditButtonEnabledState()
		{
            // Accept is enabled exactly when the grid reports a selected row, so it stays disabled
            // after a search that returns nothing.
            dialogButtonBar.AcceptButton.Enabled = searchResultsGrid.IsRowSelected;
		}

		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			SetEditButtonEnabledState();
		}
	
		private void OnCloseButton(object sender, EventArgs e)
		{
			Close();
		}

		#endregion

		#region Timer methods

		private void preSearchTimer_Tick(object sender, EventArgs e)
		{
			// Disabled before searching, so each enable of the timer produces exactly one startup
			// search.
			preSearchTimer.Enabled = false;
			ExecuteSearchAndShowResults(AllResultsSearchText);
		}

		#endregion
		//Member Variables
        private Object _selectedEntity;
		private EntitySearchItem _entitySearchItem;
		private SecurableOperation _addOnTheFlySecurableOperation;
		private Boolean _showAllResultsOnStartup;
		private Dictionary<string, object> _searchAttributes;
		private string _gridViewComboSystemViewName;
		/// <summary>
		/// Set once the default view has been chosen, so later searches never override a view
		/// picked by the user.
		/// </summary>
		private bool _isGridViewComboSystemViewNameInitialized = false;
		private readonly string _noMatchesFoundLabel;
		private Boolean _hideKeyFields = true;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            MetadataContainer metadataContainer1 = new MetadataContainer();
            MetadataLinkableContainer metadataLinkableContainer1 = new MetadataLinkableContainer();
            MetadataLeaf metadataLeaf1 = new MetadataLeaf();
            MetadataLeaf metadataLeaf2 = new MetadataLeaf();
            MetadataLeaf metadataLeaf3 = new MetadataLeaf();
            MetadataLeaf metadataLeaf4 = new MetadataLeaf();
            MetadataLeaf metadataLeaf5 = new MetadataLeaf();
            MetadataLeaf metadataLeaf6 = new MetadataLeaf();
            MetadataLeaf metadataLeaf7 = new MetadataLeaf();
            MetadataLeaf metadataLeaf8 = new MetadataLeaf();
            MetadataContainer metadataContainer2 = new MetadataContainer();
            MetadataLeaf metadataLeaf9 = new MetadataLeaf();
            MetadataContainer metadataContainer3 = new MetadataContainer();
            MetadataLeaf metadataLeaf10 = new MetadataLeaf();
            this.descriptionLabel = new BrariVanLabel();
            this.searchTextBox = new BrariVanLabeledTextBox();
            this.gridLabel = new BrariVanLabel();
            this.searchButton = new BrariVanButton();
            this.newButton = new BrariVanButton();
            this.searchResultsGrid = new BrariVanGrid();
            this.gridViewComboBox = new BrariVanLabeledViewComboBox();
            this.dialogButtonBar = new BrariVan.Application.Framework.WinForms.DialogButtonBar();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutOrganizer1 = new BrariVan.Application.Framework.WinForms.TableLayoutOrganizer(this.components);
            this.preSearchTimer = new System.Windows.Forms.Timer(this.components);
            this.nothingToShowPanel = new System.Windows.Forms.Panel();
            this.nothingToShowLabel = new BrariVanLabel();
            this.nothingToShowPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.descriptionLabel, 3);
            this.descriptionLabel.Location = new System.Drawing.Point(0, 0);
            this.descriptionLabel.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(772, 13);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "Select a user to associate with the selected asset(s).";
            // 
            // searchTextBox
            // 
            this.searchTextBox.Caption = "Search for:";
            this.tableLayoutPanel1.SetColumnSpan(this.searchTextBox, 2);
            this.searchTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.searchTextBox.FormKey = null;
            this.searchTextBox.HasPaddingForErrorIcon = false;
            this.searchTextBox.Location = new System.Drawing.Point(0, 23);
            this.searchTextBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(465, 36);
            this.searchTextBox.TabIndex = 1;
            // 
            // gridLabel
            // 
            this.gridLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridLabel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.gridLabel, 3);
            this.gridLabel.Location = new System.Drawing.Point(0, 115);
            this.gridLabel.Margin = new System.Windows.Forms.Padding(0, 10, 5, 2);
            this.gridLabel.Name = "gridLabel";
            this.gridLabel.Size = new System.Drawing.Size(772, 13);
            this.gridLabel.TabIndex = 3;
            this.gridLabel.Text = "Results:";
            // 
            // searchButton
            // 
            this.searchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.searchButton.AutoSize = true;
            this.searchButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.searchButton.Location = new System.Drawing.Point(10, 23);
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
            this.newButton.Location = new System.Drawing.Point(95, 23);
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
            // searchResultsGrid
            // 
            this.searchResultsGrid.AllowViewManagement = false;
            this.searchResultsGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.searchResultsGrid, 3);
            this.searchResultsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchResultsGrid.Location = new System.Drawing.Point(3, 133);
            metadataContainer1.ComponentName = "internalMenuStrip";
            metadataLinkableContainer1.ComponentName = null;
            metadataLinkableContainer1.Id = -1;
            metadataContainer1.MetadataIds.Add(metadataLinkableContainer1);
            this.searchResultsGrid.MetadataIds.Add(metadataContainer1);
            this.searchResultsGrid.Visible = false;
            this.searchResultsGrid.MultiSelect = false;
            this.searchResultsGrid.Name = "searchResultsGrid";
            this.searchResultsGrid.Renderer.Source = null;
            this.searchResultsGrid.SaveSettings = true;
            this.searchResultsGrid.ShowIndicator = false;
            this.searchResultsGrid.Size = new System.Drawing.Size(771, 372);
            this.searchResultsGrid.StoreFilter = false;
            this.searchResultsGrid.TabIndex = 4;
            this.searchResultsGrid.ViewKey = "EntitySearchDialog.searchResultsGrid";
            this.searchResultsGrid.DoubleClick += new System.EventHandler(this.searchResultsGrid_ViewDoubleClick);
            this.searchResultsGrid.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
            this.searchResultsGrid.ConsolidateMetadataIds();
            // 
            // gridViewComboBox
            // 
            this.gridViewComboBox.Caption = "View:";
            this.gridViewComboBox.CausesDirty = false;
            this.gridViewComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewComboBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.gridViewComboBox.FormKey = null;
            this.gridViewComboBox.Grid = this.searchResultsGrid;
            this.gridViewComboBox.HasPaddingForErrorIcon = false;
            this.gridViewComboBox.Location = new System.Drawing.Point(0, 69);
            this.gridViewComboBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.gridViewComboBox.Name = "gridViewComboBox";
            this.gridViewComboBox.Size = new System.Drawing.Size(271, 36);
            this.gridViewComboBox.TabIndex = 5;
            this.gridViewComboBox.Visible = false;
            // 
            // dialogButtonBar
            // 
            this.dialogButtonBar.AutoSize = true;
            this.dialogButtonBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dialogButtonBar.CancelResult = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonBar.CausesValidation = false;
            this.dialogButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtonBar.Location = new System.Drawing.Point(10, 518);
            this.dialogButtonBar.Margin = new System.Windows.Forms.Padding(0);
            metadataLeaf1.ComponentName = "helpButton";
            metadataLeaf1.Id = 151;
            metadataLeaf2.ComponentName = "cancelButton";
            metadataLeaf2.Id = 153;
            metadataLeaf3.ComponentName = "acceptButton";
            metadataLeaf3.Id = 152;
            this.dialogButtonBar.MetadataIds.Add(metadataLeaf1);
            this.dialogButtonBar.MetadataIds.Add(metadataLeaf2);
            this.dialogButtonBar.MetadataIds.Add(metadataLeaf3);
            this.dialogButtonBar.MinimumSize = new System.Drawing.Size(300, 23);
            this.dialogButtonBar.Name = "dialogButtonBar";
            this.dialogButtonBar.Padding = new System.Windows.Forms.Padding(0, 20, 5, 0);
            this.dialogButtonBar.Size = new System.Drawing.Size(777, 44);
            this.dialogButtonBar.TabIndex = 1;
            this.dialogButtonBar.CancelButtonClick += new System.EventHandler(this.OnCloseButton);
            this.dialogButtonBar.AcceptButtonClick += new System.EventHandler(this.dialogButtonBar_AcceptButtonClick);
            this.dialogButtonBar.HelpButtonClick += new System.EventHandler(this.dialogButtonBar_HelpButtonClick);
            this.dialogButtonBar.ConsolidateMetadataIds();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.descriptionLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.searchTextBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.searchResultsGrid, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.nothingToShowPanel, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.gridViewComboBox, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 10);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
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
            this.flowLayoutPanel1.Location = new System.Drawing.Point(465, 13);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(10, 23, 0, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(312, 46);
            this.flowLayoutPanel1.TabIndex = 2;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // tableLayoutOrganizer1
            // 
            this.tableLayoutOrganizer1.IsSettingTabIndexes = true;
            // 
            // preSearchTimer
            // 
            this.preSearchTimer.Interval = 300;
            this.preSearchTimer.Tick += new System.EventHandler(this.preSearchTimer_Tick);
            // 
            // nothingToShowPanel
            // 
            this.nothingToShowPanel.Controls.Add(this.nothingToShowLabel);
            this.nothingToShowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nothingToShowPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nothingToShowPanel.Location = new System.Drawing.Point(274, 62);
            this.nothingToShowPanel.Name = "nothingToShowPanel";
            this.nothingToShowPanel.Size = new System.Drawing.Size(188, 40);
            this.tableLayoutPanel1.SetColumnSpan(this.nothingToShowPanel, 3);
            this.nothingToShowPanel.TabIndex = 2;
            // 
            // nothingToShowLabel
            // 
            this.nothingToShowLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nothingToShowLabel.Location = new System.Drawing.Point(0, 0);
            this.nothingToShowLabel.Name = "nothingToShowLabel";
            this.nothingToShowLabel.Size = new System.Drawing.Size(188, 40);
            this.nothingToShowLabel.TabIndex = 0;
            this.nothingToShowLabel.Text = "There are no items to show in this view.";
            this.nothingToShowLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EntitySearchDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 572);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.dialogButtonBar);
            this.FormMetadataId = 147;
            metadataLeaf4.ComponentName = "descriptionLabel";
            metadataLeaf4.Id = 1;
            metadataLeaf4.ThisComponent = this.descriptionLabel;
            metadataLeaf5.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf5.Id = 2;
            metadataLeaf5.ThisComponent = this.searchTextBox;
            metadataLeaf6.ComponentName = "gridLabel";
            metadataLeaf6.Id = 4;
            metadataLeaf6.ThisComponent = this.gridLabel;
            metadataLeaf7.ComponentName = "searchButton";
            metadataLeaf7.Id = -1;
            metadataLeaf7.ThisComponent = this.searchButton;
            metadataLeaf8.ComponentName = "newButton";
            metadataLeaf8.Id = -1;
            metadataLeaf8.ThisComponent = this.newButton;
            metadataContainer2.ComponentName = "BrariVanGrid";
            metadataContainer2.MetadataIds.Add(metadataContainer1);
            metadataContainer2.ThisComponent = this.searchResultsGrid;
            metadataLeaf9.ComponentName = "BrariVanLabeledViewComboBox";
            metadataLeaf9.Id = -1;
            metadataLeaf9.ThisComponent = this.gridViewComboBox;
            metadataLeaf10.ComponentName = "nothingToShowLabel";
            metadataLeaf10.Id = 5080;
            metadataLeaf10.ThisComponent = this.nothingToShowLabel;
            metadataContainer3.ComponentName = "DialogButtonBar";
            metadataContainer3.MetadataIds.Add(metadataLeaf1);
            metadataContainer3.MetadataIds.Add(metadataLeaf2);
            metadataContainer3.MetadataIds.Add(metadataLeaf3);
            metadataContainer3.ThisComponent = this.dialogButtonBar;
            this.MetadataIds.Add(metadataLeaf4);
            this.MetadataIds.Add(metadataLeaf5);
            this.MetadataIds.Add(metadataLeaf6);
            this.MetadataIds.Add(metadataLeaf7);
            this.MetadataIds.Add(metadataLeaf8);
            this.MetadataIds.Add(metadataContainer2);
            this.MetadataIds.Add(metadataLeaf9);
            this.MetadataIds.Add(metadataContainer3);
            this.MetadataIds.Add(metadataLeaf10);
            this.MinimumSize = new System.Drawing.Size(450, 350);
            this.Name = "EntitySearchDialog";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 5, 10);
            this.ShowIcon = true;
            this.ShowInTaskbar = true;
            this.Text = "MultiEditDialog";
            ((System.Configuration.IPersistComponentSettings)(this.searchResultsGrid)).LoadComponentSettings();
            this.nothingToShowPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private BrariVanLabel descriptionLabel;
        private BrariVanLabeledTextBox searchTextBox;
        private BrariVanLabel gridLabel;
        private TableLayoutOrganizer tableLayoutOrganizer1;
        private DialogButtonBar dialogButtonBar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private BrariVanButton searchButton;
        private BrariVanButton newButton;
        private BrariVanGrid searchResultsGrid;
        /// <summary>
        /// Interval is 300 ms; it is enabled only by PostBindFormToData and switches itself off on
        /// its first tick.
        /// </summary>
        private System.Windows.Forms.Timer preSearchTimer;
        private BrariVanLabeledViewComboBox gridViewComboBox;
        /// <summary>
        /// Occupies the same table cell as searchResultsGrid; ShowOrHideGrid keeps exactly one of
        /// the two visible after each search.
        /// </summary>
        private System.Windows.Forms.Panel nothingToShowPanel;
        private BrariVanLabel nothingToShowLabel;
    }
}
