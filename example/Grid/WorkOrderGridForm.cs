/*
 * Shows work orders in a grid whose rows come either from the workorder table or from a list the
 * caller passes, with an HTML or plain-text preview of the focused row beside it. The
 * constructor's list argument picks the mode once, and _fromDatabase keeps that choice for the
 * preview, which only builds HTML in table mode. A view bar switches views, and a timer follows
 * the active view's auto refresh setting by re-querying the grid data. BuildPreview is static, so
 * one work order's HTML can be built without opening the window.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Localization;
using DevExpress.XtraGrid.Columns;

namespace BrariVan.Example.Grid
{
    /// <summary>
    /// Browses the work orders: the grid with its view bar and view list over the workorder table (through
    /// SqlGridData) or over an in-memory list (through the grid's external data), and the focused row's
    /// preview in the drawer of a split panel.
    /// </summary>
    public class WorkOrderGridForm : BrariVanWindow
    {
        /// <summary>
        /// The configuration keys BuildPreview passes to PreviewHelper.GetConfigurationData.
        /// </summary>
        public const string PreviewComponent = "Example.Preview";
        public const string PreviewModule = "Example";

        private readonly BrariVanGrid _grid = new BrariVanGrid();
        private readonly ViewComboBox _viewComboBox = new ViewComboBox();
        private readonly CheckBox _reportCheckBox = new CheckBox();
        private readonly BrariVanSplitPanel _splitPanel = new BrariVanSplitPanel();
        private readonly PreviewPane _previewPane = new PreviewPane();
        private readonly HtmlRenderer _htmlRenderer = new HtmlRenderer();
        private readonly ReportRenderer _reportRenderer = new ReportRenderer();
        private readonly PreviewHelper _previewHelper = new PreviewHelper();
        private readonly Timer _refreshTimer = new Timer();
        private readonly bool _fromDatabase;

        /// <summary>Shows the workorder table, or the list when one is given.</summary>
        public WorkOrderGridForm(object list)
        {
            _fromDatabase = list == null;
            Name = _fromDatabase ? "WorkOrderGridForm" : "WorkOrderListGridForm";
            Text = _fromDatabase ? "Work orders" : "Work orders (in-memory list)";
            Size = new Size(1100, 700);
            _grid.ViewKey = _fromDatabase ? "Example.WorkOrders" : "Example.WorkOrderList";
            _grid.ShowStatus = true;
            _grid.ParentBrariVanForm = this;
            _grid.AllowPreviewing = false; // the preview is the split panel's drawer
            _grid.ActiveViewDefinition.TableName = "workorder";
            // workorderid is the key field; OnPreviewing reads it from the selected row as an int.
            _grid.ActiveViewDefinition.KeyFields.Add(new FieldObject("workorderid", true));
            if (_fromDatabase)
            {
                SqlGridData data = new SqlGridData();
                data.Credentials = TDE.Credentials;
                data.ShowRecordCount = true;
                _grid.GridData = data;
                _grid.Grid.AllowAutoRefresh = true;
            }
            _grid.Dock = DockStyle.Fill;

            _previewPane.Grid = _grid.Grid;
            _previewPane.Renderer = _htmlRenderer;
            _previewPane.Previewing += OnPreviewing;
            _previewPane.Dock = DockStyle.Fill;
            _splitPanel.Name = "workOrderSplitPanel";
            _splitPanel.Dock = DockStyle.Fill;
            _splitPanel.LeftPanel = _grid;
            _splitPanel.RightPanel = _previewPane;

            _viewComboBox.Grid = _grid;
            _viewComboBox.Width = 250;
            _reportCheckBox.Text = "Report preview";
            _reportCheckBox.Left = 270;
            _reportCheckBox.Width = 150;
            _reportCheckBox.CheckedChanged += delegate
            {
                _previewPane.Renderer = _reportCheckBox.Checked ? (PreviewRenderer)_reportRenderer : _htmlRenderer;
                _previewPane.RefreshPreview();
            };
            Panel top = new Panel();
            top.Dock = DockStyle.Top;
            top.Height = 26;
            top.Controls.Add(_viewComboBox);
            top.Controls.Add(_reportCheckBox);
            // Added before the top panel and status strip: a docked control added later claims its
            // edge first, so the Fill split panel takes only the space left between them.
            Controls.Add(_splitPanel);
            Controls.Add(top);
            StatusStrip status = new StatusStrip();
            StatusLabel = new BrariVanToolStripStatusLabel();
            status.Items.Add(StatusLabel);
            Controls.Add(status);

            // The timer only runs while OnAutoRefreshChanged enables it.
            _refreshTimer.Tick += delegate { _grid.GridData.UpdateDataSpecification(true); };
            // The timer is not a child control, so it is disposed with the form here.
            Disposed += delegate { _refreshTimer.Dispose(); };
            // Each view switch re-attaches the handler to the new active view and resets the timer
            // for it.
            _grid.ViewManager.ViewChanged += delegate { WatchAutoRefresh(); };
            _grid.InitializeGrid(TDE.Credentials, list);
            WatchAutoRefresh();
        }

        /// <summary>The grid control of the form.</summary>
        public BrariVanGridControl Grid
        {
            get { return _grid.Grid; }
        }

        public BrariVanGrid BrariVanGrid
        {
            get { return _grid; }
        }

        public ViewComboBox ViewComboBox
        {
            get { return _viewComboBox; }
        }

        public HtmlRenderer HtmlRenderer
        {
            get { return _htmlRenderer; }
        }

        /// <summary>Re-queries the table at the active view's interval while its auto refresh (Customize Grid) is ticked.</summary>
        private void WatchAutoRefresh()
        {
            BrariVanGridView view = _grid.ActiveView;
            // Removing before adding keeps one subscription when a view becomes active again, and
            // the direct call sets the timer for the view's current state.
            view.AutoRefreshChanged -= OnAutoRefreshChanged;
            view.AutoRefreshChanged += OnAutoRefreshChanged;
            OnAutoRefreshChanged(view, EventArgs.Empty);
        }

        private void OnAutoRefreshChanged(object sender, EventArgs e)
        {
            // Reads the active view, not the sender, so an event from a view no longer active
            // still sets the timer by the current one.
            BrariVanGridView view = _grid.ActiveView;
            _refreshTimer.Enabled = false;
            if (view.AutoRefresh)
            {
                // Minutes to milliseconds: an interval of 5 gives 300000 ms.
                _refreshTimer.Interval = view.AutoRefreshInterval * 60000;
                _refreshTimer.Enabled = true;
            }
        }

        /// <summary>Builds the focused work order's HTML through the configured SQL and template; the blank preview without one.
        /// The report viewer gets the focused row's report.</summary>
        private void OnPreviewing(object sender, PreviewEventArgs e)
        {
            // The report renderer is checked first and gets plain text even in list mode; this
            // branch leaves e.Handled unset.
            if (_previewPane.Renderer == _reportRenderer)
            {
                _reportRenderer.Source = RowReport();
                return;
            }
            DataRow row = _grid.SelectedDataRow;
            // In list mode, with no selected row, or with another renderer, no HTML is built; only
            // the HTML renderer gets the blank preview, and then the event is marked handled.
            if (!_fromDatabase || row == null || _previewPane.Renderer != _htmlRenderer)
            {
                if (_previewPane.Renderer == _htmlRenderer)
                {
                    _htmlRenderer.RenderBlankPreview();
                    e.Handled = true;
                }
                return;
            }
            // RawHtml gets null when no preview configuration is found.
            _htmlRenderer.RawHtml = BuildPreview(_previewHelper, (int)row["workorderid"]);
        }

        /// <summary>The focused row's report: the caption and text of each shown column (none without a row).</summary>
        private string RowReport()
        {
            StringBuilder report = new StringBuilder();
            BrariVanGridView view = _grid.ActiveView;
            if (_grid.SelectedRow != null)
            {
                foreach (GridColumn column in view.VisibleColumns)
                {
                    // One line per visible column, read from the focused row, e.g. "Title: Pump
                    // check\r\nStatus: Open\r\n".
                    report.Append(column.Caption + ": " + view.GetRowCellDisplayText(view.FocusedRowHandle, column) + "\r\n");
                }
            }
            return report.ToString();
        }

        /// <summary>PreviewHelper's steps for one work order.</summary>
        public static string BuildPreview(PreviewHelper helper, int workOrderId)
        {
            string[] tables;
            StringBuilder sql;
            string fields;
            // Without preview configuration no session is opened and null is returned.
            if (!helper.GetConfigurationData(PreviewComponent, PreviewModule, "workorder", out tables, out sql, out fields))
            {
                return null;
            }
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                // The configured SQL is a format string, so the id, e.g. 42, fills each {0}.
                DataSet data = helper.GetDatasetForPreview(session, string.Format(sql.ToString(), workOrderId), tables);
                string xsl = helper.TranslateXSLTemplate(Localization.GetDefaultLocalizer(), helper.GetXSLTemplate("workorder"), fields);
                return helper.TransformDataSet(data, xsl);
            }
            finally
            {
                // Closed in finally so the session ends even when the query or transform throws.
                session.Close();
            }
        }
    }
}
