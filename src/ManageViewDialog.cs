/*
 * Shows the views held by a ViewManager in a grid and lets the user rename, delete, copy, publish,
 * export and import them. Execute stores the manager, registers the Type icon editor, fills the
 * grid, hooks grid events, loads localized captions for the three view types, syncs the buttons,
 * then shows the form modally and disposes it. The three caption fields start as enum names and
 * are overwritten in Execute; the draw and filter handlers use them to replace enum names in what
 * the user sees. Each action handler works on the selected row as an IManagedView, calls the
 * manager, then refreshes the grid data and calls SyncButtons.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms.Properties;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.WinForms
{
    public partial class ManageViewDialog : BrariVanForm
    {
        /// <summary>
        /// The designer also uses these two names for the grid's default field names, so the column
        /// lookups below depend on them matching.
        /// </summary>
        private const string iconFieldName = "Icon";
        private const string typeFieldName = "Type";
        /// <summary>
        /// Display text for each view type, holding the enum name until Execute replaces it with
        /// the localized caption.
        /// </summary>
        string _system = ViewType.System.ToString();
        string _shared = ViewType.Shared.ToString();
        string _local = ViewType.Local.ToString();

        public ManageViewDialog()
        {
            InitializeComponent();
            // With the cancel button hidden, the accept button is the only visible way to close
            // the dialog.
            manageViewsButtonBar.CancelButton.Visible = false;
            CancelButton = manageViewsButtonBar.AcceptButton; // allow esc to close

            // enable customization
            viewsGrid.AllowCustomizing = true;
        }
        #region Properties
        private ViewManager _viewManager;

        #endregion

        #region Public Methods

        /// <summary>
        /// Blocks until the dialog closes, then disposes the form, so each instance can be executed
        /// only once. _viewManager must be set before SyncButtons, which reads AllowPublishing from
        /// it.
        /// </summary>
        public void Execute(ViewManager viewManager)
        {
            _viewManager = viewManager;
            InitializeViewRepositoryEditorForTypeIconField();

            viewsGrid.InitializeGrid(_viewManager.Credentials, _viewManager.Views);
            viewsGrid.ActiveView.OptionsView.ColumnAutoWidth = true;

            viewsGrid.SelectedRowChanged += ViewGridSelectedRowChanged;
            viewsGrid.ActiveView.CustomDrawCell += ActiveView_CustomDrawCell;

            viewsGrid.ActiveView.ShowFilterPopupListBox += ActiveView_ShowFilterPopupListBox;
            viewsGrid.ActiveView.CustomDrawFilterPanel += ActiveView_CustomDrawFilterPanel;

            viewsGrid.ActiveView.Columns[iconFieldName].Caption = string.Empty;
            viewsGrid.ActiveView.Columns[iconFieldName].OptionsFilter.AllowFilter = false;

            // Direct casts, so an active localizer of any other type throws InvalidCastException
            // here.
            _system = ((BrariVanGridLocalizer)GridLocalizer.Active).GetLocalizedString(GridStringKeys.SystemView);
            _shared = ((BrariVanGridLocalizer)GridLocalizer.Active).GetLocalizedString(GridStringKeys.PublishedView);
            _local = ((BrariVanGridLocalizer)GridLocalizer.Active).GetLocalizedString(GridStringKeys.UserDefinedView);

            SyncButtons();

            ShowDialog();
            Dispose();
        }

        /// <summary>
        /// The lookup key is the lowercased table name followed by the lowercased icon field name,
        /// e.g. "GridViewCollection" gives "gridviewcollectionicon". RepositoryEditors is reached
        /// through the type, not an instance, so the check stops later dialogs from registering the
        /// editor again. Each item maps the enum name of a view type to its 16x16 image.
        /// </summary>
        private void InitializeViewRepositoryEditorForTypeIconField()
        {
            foreach (ViewDefinition viewDefinition in viewsGrid.ViewDefinitions)
            {
                string lookupKey = viewDefinition.TableName.ToLower() + iconFieldName.ToLower();
                if (!ViewDefinition.RepositoryEditors.ContainsKey(lookupKey))
                {
                    ImageComboBoxRepositoryEditor iconComboBox = ViewDefinition.RepositoryEditors.AddImageEditor(viewDefinition.TableName.ToLower(), iconFieldName.ToLower());

                    iconComboBox.AddItem(ViewType.System.ToString(), ViewType.System.ToString(), Resources.GridViewSystem_16x16);
                    iconComboBox.AddItem(ViewType.Shared.ToString(), ViewType.Shared.ToString(), Resources.GridViewPublic_16x16);
                    iconComboBox.AddItem(ViewType.Local.ToString(), ViewType.Local.ToString(), Resources.GridViewPrivate_16x16);
                }
            }
        }

        /// <summary>
        /// Rewrites the filter panel text, swapping quoted enum names for localized captions, e.g.
        /// 'Local' becomes the quoted local caption.
        /// </summary>
        private void ActiveView_CustomDrawFilterPanel(object sender, CustomDrawObjectEventArgs e)
        {
            var info = (GridFilterPanelInfoArgs)e.Info;

            if (info != null)
            {
                string text = viewsGrid.ActiveView.FormattedFilter(false, true);

                text = text.Replace(string.Format("'{0}'", ViewType.System), string.Format("'{0}'", _system));
                text = text.Replace(string.Format("'{0}'", ViewType.Shared), string.Format("'{0}'", _shared));
                text = text.Replace(string.Format("'{0}'", ViewType.Local), string.Format("'{0}'", _local));

                info.DisplayText = text;

                // The text area is widened to the measured width plus 50 pixels, and the MRU
                // button's left edge is set to that same value; e.g. a 200 px text gives a 250 px
                // area and the button at x 250.
                int actualSpace = e.Appearance.CalcTextSize(e.Graphics, info.DisplayText, int.MaxValue).ToSize().Width + 50;
                info.TextBounds = new Rectangle(info.TextBounds.Location, new Size(actualSpace, info.TextBounds.Height));

                Rectangle deleteRuleButon = ((GraphicsInfoArgs)info.MRUButtonInfo).Bounds;
                ((GraphicsInfoArgs)info.MRUButtonInfo).Bounds = new Rectangle(actualSpace, deleteRuleButon.Top,
                                                                              deleteRuleButon.Width,
                                                                              deleteRuleButon.Height);
            }
        }

        /// <summary>
        /// Only FilterItem entries whose text equals a view type's enum name are renamed; every
        /// other entry keeps its text.
        /// </summary>
        private void ActiveView_ShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
        {
            // change the filter item text
            foreach (object item in e.ComboBox.Items)
            {
                if (item is FilterItem)
                {
                    var filterItem = (FilterItem)item;

                    if (filterItem.Text == ViewType.System.ToString())
                    {
                        filterItem.Text = _system;
                    }
                    else if (filterItem.Text == ViewType.Shared.ToString())
                    {
                        filterItem.Text = _shared;
                    }
                    else if (filterItem.Text == ViewType.Local.ToString())
                    {
                        filterItem.Text = _local;
                    }
                }
            }
        }

        /// <summary>
        /// Only cells of the Type column are touched; the cell value is unboxed as ViewType, and a
        /// value matching none of the three types keeps its default text.
        /// </summary>
        private void ActiveView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName.Equals(typeFieldName))
            {
                var vt = (ViewType)e.CellValue;
                if (vt == ViewType.System)
                {
                    e.DisplayText = _system;
                }
                else
                {
                    if (vt == ViewType.Shared)
                    {
                        e.DisplayText = _shared;
                    }
                    else if (vt == ViewType.Local)
                    {
                        e.DisplayText = _local;
                    }
                }
            }
        }

        private void ViewGridSelectedRowChanged(object sender, RowChangedEventArgs e)
        {
            SyncButtons();
        }

        /// <summary>
        /// Delete needs a selected Local view, or a Shared one when publishing is allowed; rename
        /// also needs the view not corrupted; export needs a Local view; copy and publish need any
        /// non-corrupted selection. Rename reads deleteButton.Enabled, so that line must come
        /// first. Example: a Shared view with publishing off leaves delete, rename and export
        /// disabled, copy enabled unless corrupted, and publish hidden.
        /// </summary>
        private void SyncButtons()
        {
            deleteButton.Enabled = UserViewSelected();
            // The && short-circuit means ViewCorrupted runs only when a row is selected, which it
            // needs.
            renameButton.Enabled = deleteButton.Enabled && !ViewCorrupted();
            exportButton.Enabled = ViewSelected() &&
                (viewsGrid.SelectedValue(typeFieldName).Value.ToString() == ViewType.Local.ToString());

            var canCopy = ViewSelected() && !ViewCorrupted();
            copyButton.Enabled = canCopy;
            publishButton.Visible = _viewManager.AllowPublishing;
            publishButton.Enabled = canCopy;
        }

        /// <summary>
        /// Precondition: a non-group row is selected; callers guard this through short-circuit
        /// evaluation before calling.
        /// </summary>
        private bool ViewCorrupted()
        {
            var managedView = (viewsGrid.SelectedRow as IManagedView);
            return managedView.Corrupted;
        }

        private bool ViewSelected()
        {
            // Group rows count as no selection, so every button that needs a view stays disabled
            // on them.
            return viewsGrid.IsRowSelected && !viewsGrid.IsGroupRowSelected;
        }

        private bool UserViewSelected()
        {
            // && binds tighter than ||, so this reads Local, or Shared together with
            // AllowPublishing.
            return ViewSelected() &&
                (viewsGrid.SelectedValue(typeFieldName).Value.ToString() == ViewType.Local.ToString() ||
                viewsGrid.SelectedValue(typeFieldName).Value.ToString() == ViewType.Shared.ToString() && _viewManager.AllowPublishing);
        }

        /// <summary>
        /// When CanAddUserView returns false nothing is saved or refreshed.
        /// </summary>
        private void copyButtonClick(object sender, EventArgs e)
        {
            if (!_viewManager.CanAddUserView())
            {
                return;
            }
            var managedView = (viewsGrid.SelectedRow as IManagedView);
            // The copy is saved as a Local view; the grid reloads so the new row appears, and
            // buttons follow the current selection.
            _viewManager.SaveViewAs(managedView, ViewType.Local, true);
            viewsGrid.Grid.RefreshDataSource();
            SyncButtons();
        }

        /// <summary>
        /// Same steps as copying, but gated on CanAddPublicView and saved as a Shared view.
        /// </summary>
        private void publishButtonClick(object sender, EventArgs e)
        {
            if (!_viewManager.CanAddPublicView())
            {
                return;
            }
            var managedView = (viewsGrid.SelectedRow as IManagedView);
            _viewManager.SaveViewAs(managedView, ViewType.Shared, true);
            viewsGrid.Grid.RefreshDataSource();
            SyncButtons();
        }

        private void renameButtonClick(object sender, EventArgs e)
        {
            var managedView = (viewsGrid.SelectedRow as IManagedView);
            _viewManager.RenameView(managedView);
            viewsGrid.Grid.RefreshDataSource();
            SyncButtons();
        }

        /// <summary>
        /// Asks for confirmation with the view's caption in the prompt; the view is removed only
        /// when the user answers Yes.
        /// </summary>
        private void deleteButtonClick(object sender, EventArgs e)
        {
            var localizer = (GridLocalizer.Active as BrariVanGridLocalizer);
            var managedView = (viewsGrid.SelectedRow as IManagedView);

            string message = string.Format(localizer.GetLocalizedString(GridStringKeys.DeleteViewDialogPrompt),
                managedView.ViewCaption);

            if (TDE.ShowDialog(message, localizer.GetLocalizedString(GridStringKeys.DeleteViewDialogTitle),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _viewManager.RemoveView(managedView);
                viewsGrid.Grid.RefreshDataSource();
                SyncButtons();
            }
        }

        private void exportButtonClick(object sender, EventArgs e)
        {
            var managedView = (viewsGrid.SelectedRow as IManagedView);
            // The view caption becomes the suggested file name; the save dialog's DefaultExt adds
            // "xml" when the user types none.
            exportViewDialog.FileName = managedView.ViewCaption;

            if (exportViewDialog.ShowDialog() == DialogResult.OK)
            {
                _viewManager.ExportView(managedView, exportViewDialog.FileName);
            }
        }

        /// <summary>
        /// Only GridException is caught; an invalid layout code gets a fixed message, other codes
        /// show the exception message, and any other exception type leaves this handler.
        /// </summary>
        private void importButtonClick(object sender, EventArgs e)
        {
            if (importViewDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ViewDisplayType vdt = GetDisplayType(importViewDialog.FileName);

                    var managedView = _viewManager.ManagedControl.NewManagedView(vdt, importViewDialog.FileName);
                    DoImportView(managedView);
                        
                }
                catch (GridException ex)
                {
                    var msg = ex.Message;
                    if (ex.ErrorCode == (ErrorCode)GridErrorCode.InvalidViewLayout)
                    {
                        msg = "Selected file is not a valid view file. Import Aborted.";
                    }

                    TDE.ShowDialog(msg, "View Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// When the active view is a grid, Grid is returned without opening the file. Otherwise the
        /// root element's "application" attribute decides: "PivotGrid" gives Pivot, any other
        /// value, a missing attribute or a read error gives Chart.
        /// </summary>
        private ViewDisplayType GetDisplayType(string fileName)
        {
            ViewDisplayType x = _viewManager.ActiveView.DisplayType;

            if (x != ViewDisplayType.Grid)
            {
                // Opening the file is outside the try, so an open failure is not turned into Chart
                // and propagates to the caller.
                Stream sourceStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sourceStream.Seek(0, SeekOrigin.Begin);
                try
                {
                    var textReader = new XmlTextReader(sourceStream);
                    // With no resolver, external references in the file are not fetched while
                    // reading.
                    textReader.XmlResolver = null;
                    textReader.MoveToContent();
                    var app = textReader.GetAttribute("application");
                    if (app == "PivotGrid")
                    {
                        x = ViewDisplayType.Pivot;
                    }
                    else
                    {
                        x = ViewDisplayType.Chart;
                    }
                }
                catch (Exception)
                {
                    return ViewDisplayType.Chart;
                }
                finally
                {
                    // Runs on every path, including the early return in the catch, so the file is
                    // always closed once opened.
                    sourceStream.Close();
                }
            }
            return x;
        }

        private void manageViewsButtonBar_HelpButtonClick(object sender, EventArgs e)
        {
            Help();
        }


        #endregion

        #region private methods

        /// <summary>
        /// Only Local imports are checked against CanAddUserView; a view matching an existing one
        /// on module, caption, type and display type goes through the overwrite prompt instead of
        /// AddView. The grid refreshes only when the save or add reports success.
        /// </summary>
        private void DoImportView(IManagedView view)
        {
            var localizer = (GridLocalizer.Active as BrariVanGridLocalizer);

            // check if we can add the view
            if (((ViewType)view.Type == ViewType.Local) && !_viewManager.CanAddUserView())
            {
                return;
            }

            // see whether the view already exists
            if (_viewManager.Contains(
                    view.Module,
                    view.ViewCaption,
                    view.Type,
                    view.DisplayType))
            {
                if (TDE.ShowDialog(
                        localizer.GetLocalizedString(GridStringKeys.DuplicateViewDialogPrompt),
                        localizer.GetLocalizedString(GridStringKeys.DuplicateViewDialogTitle),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // On Yes the imported view is saved under its own type; a false result leaves
                    // the grid unchanged.
                    if (_viewManager.SaveViewAs(view, view.Type, true))
                    {
                        viewsGrid.Grid.RefreshDataSource();
                        SyncButtons();
                    }
                }
            }
            else
            {
                if (_viewManager.AddView(view))
                {
                    // Save the view now, or it'll be lost when the user tries to select any view (which happens from within the dialog).
                    _viewManager.SaveView(view);

                    viewsGrid.Grid.RefreshDataSource();
                    SyncButtons();
                }
                else
                {
                    // AddView returned false, so the view is not added and the user is warned of a
                    // mismatch.
                    TDE.ShowDialog(
                        localizer.GetLocalizedString(GridStringKeys.ViewMismatchDialogPrompt),
                        localizer.GetLocalizedString(GridStringKeys.ViewMismatchDialogTitle),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }
        #endregion

        /// <summary>
        /// Uses the current Text as a format string, putting the active explorer's window name into
        /// its {0} slot.
        /// </summary>
        private void ManageViewDialogOnShown(object sender, EventArgs e)
        {
            string windowName;

            try
            {
                windowName = TDE.ActiveExplorer.WindowName;
            }
            catch
            {
                // Any exception from reading the window name leaves the slot empty rather than
                // failing the Shown handler.
                windowName = "";
            }

            Text = string.Format(Text, windowName);
        }
    }


}
