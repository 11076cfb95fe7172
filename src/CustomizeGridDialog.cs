using System;
using System.Collections;
using System.Windows.Forms;														 
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using BrariVan.Utility.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;

namespace BrariVan.Application.Framework.WinForms
{
    public class CustomizeGridDialog : BrariVanForm
    {
        private BrariVanGridView _view;
        private StyleFormatConditionCollection _rules;
        private bool _rulesModified;
        private ArrayList _visibleCols;
        private ArrayList _groupedCols;
        private int _indexOfItemUnderMouseToDrag;
        private Rectangle _dragBoxFromMouseDown;
        private Point _screenOffset;
        private bool _moving;
        private BrariVanGridControl _grid;

        public CustomizeGridDialog(BrariVanGridControl grid)
        {
            InitializeComponent();
            _grid = grid;
            BrariVanGridLocalizer gls = GridLocalizer.Active as BrariVanGridLocalizer;
            maxRowsModeComboBox.ComboBox.Items.Add(gls.GetLocalizedString(GridStringKeys.Default));
            maxRowsModeComboBox.ComboBox.Items.Add(gls.GetLocalizedString(GridStringKeys.All));
            maxRowsModeComboBox.ComboBox.Items.Add(gls.GetLocalizedString(GridStringKeys.Custom));
            maxRowsModeComboBox.ComboBox.SelectedIndex = 0;
            maxRowsModeComboBox.ComboBox.SelectedIndexChanged += maxRowsModeSelectedIndexChanged;
            maxRowsUpDown.EnabledChanged += maxRowsUpDownEnabledChanged;

            // setup auto refresh controls
            autoRefreshCheckBox.Visible = _grid.AllowAutoRefresh;
            refreshIntervalUpDown.Visible = _grid.AllowAutoRefresh;

            // setup drag and drop
            showColsListBox.ListBox.AllowDrop = true;
            showColsListBox.ListBox.QueryContinueDrag += showColsListBoxQueryContinueDrag;
            showColsListBox.ListBox.MouseDown += showColsListBoxMouseDown;
            showColsListBox.ListBox.MouseMove += showColsListBoxMouseMove;
            showColsListBox.ListBox.DragDrop += showColsListBoxDragDrop;
            showColsListBox.ListBox.DragEnter += showColsListBoxDragEnter;
            showColsListBox.ListBox.MouseUp += showColsListBoxMouseUp;
            showColsListBox.ListBox.DragOver += showColsListBoxDragOver;
            showColsListBox.ListBox.KeyDown += showColsListKeyDown;
            showColsListBox.ListBox.KeyUp += showColsListBoxKeyUp; 

            showColsListBox.ListBox.DoubleClick += ColumnListBoxDoubleClick;
            availableColsListBox.ListBox.DoubleClick +=  ColumnListBoxDoubleClick;
            availableColsListBox.ListBox.KeyDown += availableColsListKeyDown;
        }
        private void showColsListBoxQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            ListBox list = sender as ListBox;
            if (list != null)
            {
                Form parentForm = list.FindForm();
                Point mousePos = Cursor.Position;
                if (mousePos.X  - _screenOffset.X < parentForm.DesktopBounds.Left
                    || mousePos.X - _screenOffset.X > parentForm.DesktopBounds.Right
                    || mousePos.Y - _screenOffset.Y < parentForm.DesktopBounds.Top
                    || Cursor.Position.Y - _screenOffset.Y > parentForm.DesktopBounds.Bottom)
                {
                    e.Action = DragAction.Cancel; // If out of bounds, cancel the drag
                }
            }
        }

        #region DragDrop EventHandlers
        private void showColsListBoxMouseUp(object sender, MouseEventArgs e)
        {
            _dragBoxFromMouseDown = Rectangle.Empty;
        }
        private void showColsListBoxDragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            object data = e.Data.GetData(typeof(BrariVanGridColumn)); // Check if the dragged item is of the right type
            if (data != null)
                e.Effect = DragDropEffects.Move;
        }
        private void showColsListBoxDragOver(object sender, DragEventArgs e)
        {
            ListBox listboxObj = sender as ListBox;
            Point point = listboxObj.PointToClient(new Point(e.X, e.Y));
            int index = listboxObj.IndexFromPoint(point);
            int totalHeight = listboxObj.Height - point.Y;
            if (totalHeight < listboxObj.ItemHeight && totalHeight > 0)
            {
                listboxObj.TopIndex = listboxObj.TopIndex + 1;
            }
            else if (totalHeight > listboxObj.Height - (listboxObj.ItemHeight) && totalHeight < listboxObj.Height)
            {
                listboxObj.TopIndex = listboxObj.TopIndex - 1;
            }
        }
        private void showColsListBoxDragDrop(object sender, DragEventArgs e)
        {
            BrariVanGridColumn item = (BrariVanGridColumn)e.Data.GetData(typeof(BrariVanGridColumn));
            ListBox listboxObj = sender as ListBox;
            Point point = listboxObj.PointToClient(new Point(e.X, e.Y));
            int index = listboxObj.IndexFromPoint(point);
            if (index == -1)
            {
                index = listboxObj.Items.Count - 1;
            }
            listboxObj.BeginUpdate();
            try
            {
                int oldIndex = listboxObj.Items.IndexOf(item);
                SwapColumns(oldIndex, index);
            }
            finally
            {
                listboxObj.EndUpdate();
                SyncButtons();
            }
        }
        private void showColsListBoxMouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (_dragBoxFromMouseDown != Rectangle.Empty && !_dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    _screenOffset = SystemInformation.WorkingArea.Location;
                    showColsListBox.DoDragDrop(showColsListBox.Items[_indexOfItemUnderMouseToDrag], DragDropEffects.Move);
                }
            }
        }
        private void showColsListBoxMouseDown(object sender, MouseEventArgs e)
        {
            _indexOfItemUnderMouseToDrag = showColsListBox.ListBox.IndexFromPoint(new Point(e.X, e.Y));
            if (showColsListBox.ListBox.SelectedItems.Count > 1)
                _indexOfItemUnderMouseToDrag = -1;

            if (_indexOfItemUnderMouseToDrag != -1)
            {
                Size dragSize = SystemInformation.DragSize;
                // Creating a rectangle centered on the starting point of the drag-and-drop gesture. 
                _dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
            {
                _dragBoxFromMouseDown = Rectangle.Empty;
            }
        }
        #endregion

        #region Public methods and properties

        [DefaultValue(null)]
        public BrariVanGridView CurrentView
        {
            get { return _view; }
            set
            {
                _view = value;
                InitializeInterface();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public StyleFormatConditionCollection FormatConditions
        {
            get { return _rules; }
        }

        private void InitializeInterface()
        {
            PopulateVisibleColumns();
            PopulateAvailableColumns();
            LoadPreferences();
            SyncButtons();
        }
        private void LoadPreferences()
        {
            showAutoFilterCheckBox.Checked = _view.OptionsView.ShowAutoFilterRow;
            showAutoFilterCheckBox.Enabled = _view.OptionsCustomization.AllowFilter;

            showGroupBoxCheckBox.Checked = _view.OptionsView.ShowGroupPanel;
            showGroupBoxCheckBox.Enabled = _view.OptionsCustomization.AllowGroup;

            showIndicatorCheckBox.Checked = _view.OptionsView.ShowIndicator;

            if (_view.MaxRows == 0)
                maxRowsModeComboBox.ComboBox.SelectedIndex = 0;
            else if (_view.MaxRows == -1)
                maxRowsModeComboBox.ComboBox.SelectedIndex = 1;
            else
            {
                maxRowsModeComboBox.ComboBox.SelectedIndex = 2;
                maxRowsUpDown.Value = _view.MaxRows;
                maxRowsUpDown.Enabled = true;
            }

            refreshIntervalUpDown.Maximum = Int32.MaxValue;
            refreshIntervalUpDown.Value = _view.AutoRefreshInterval;
            autoRefreshCheckBox.Checked = _view.AutoRefresh;
            refreshIntervalUpDown.Enabled = _view.AutoRefresh;

            if (_grid != null && _grid.UsesExternalData)
            {
                maxRowsModeComboBox.ComboBox.SelectedIndex = 1;
                maxRowsModeComboBox.ComboBox.Enabled = false;
            }
        }

        public bool Execute(BrariVanGridView view)
        {
            CurrentView = view;
            return Execute();
        }

        protected override void PreApplyMetadata()
        {
            base.PreApplyMetadata();

            // set form metadata ids for grid column names.
            ApplyMetadata(ruleColumn, 5029);
            ApplyMetadata(columnAffectedColumn, 5030);
            ApplyMetadata(sampleColumn, 5031);
        }

        public bool Execute()
        {
            customizeTabControl.SelectedTabPageIndex = 0;
            ClearSelections();
            PopulateVisibleColumns();
            PopulateFormatRules();

            formatGridControl.MainView = formatGridView;

            DialogResult result = ShowDialog();

            bool success = (result == DialogResult.OK);
            if (success)
                BuildResultLists();
            else
                PopulateFormatRules();

            return success;
        }

        private void BuildResultLists()
        {
            _visibleCols = new ArrayList();
            _groupedCols = new ArrayList();
            foreach (BrariVanGridColumn col in showColsListBox.Items)
                if (col.GroupIndex == -1)
                    _visibleCols.Add(col);
                else
                    _groupedCols.Add(col);
        }

        private void PopulateFormatRules()
        {
            _rulesModified = false;

            _rules = new StyleFormatConditionCollection(null);

            if (_view != null)
            {
                // copy the format conditions into our own collection (so we can undo changes)
                foreach (StyleFormatCondition condition in _view.FormatConditions)
                {
                    StyleFormatCondition copy = new BrariVanStyleFormatCondition();
                    copy.Assign(condition);
                    _rules.Add(copy);
                }
            }

            formatGridControl.DataSource = _rules;
        }
        private void ClearSelections()
        {
            availableColsListBox.ListBox.ClearSelected();
            showColsListBox.ListBox.ClearSelected();
            SyncButtons();
        }

        private void SyncButtons()
        {
            if (_moving)
                return;
            // Add button is enabled if we have selected some items in the "Available" list
            addButton.Enabled = availableColsListBox.SelectedIndices.Count > 0;
            // Remove button is enabled if we have selected some items in the "Show these columns" list
            int selCols = showColsListBox.SelectedIndices.Count;
            removeButton.Enabled = (selCols > 0);

            // if we have just one item selected, enable or disable the Move up/Move down
            // according to the item position in the list
            if (selCols == 1)
            {
                moveUpButton.Enabled = (showColsListBox.SelectedIndex != 0);
                moveDownButton.Enabled = (showColsListBox.SelectedIndex != (showColsListBox.Items.Count - 1));
            }
            else
            {
                moveUpButton.Enabled = (selCols > 0);
                moveDownButton.Enabled = (selCols > 0);
            }

            deleteFormatRuleButton.Enabled = formatGridView.SelectedRowsCount > 0;
            editFormatRuleButton.Enabled = deleteFormatRuleButton.Enabled;
        }

        protected virtual void PopulateVisibleColumns()
        {
            showColsListBox.BeginUpdate();
            try
            {
                showColsListBox.Items.Clear();
                foreach (BrariVanGridColumn col in _view.GroupedColumns)
                    showColsListBox.Items.Add(col);

                foreach (BrariVanGridColumn col in _view.VisibleColumns)
                    showColsListBox.Items.Add(col);
            }
            finally
            {
                showColsListBox.EndUpdate();
            }
        }
        protected virtual void PopulateAvailableColumns()
        {
            availableColsListBox.BeginUpdate();
            try
            {
                availableColsListBox.Items.Clear();
                ArrayList cols = new ArrayList(_view.Columns);
                cols.Sort(new ColumnComparer());
                foreach (BrariVanGridColumn col in cols)
                    if (!ListContainsColumn(showColsListBox.Items, col))
                        availableColsListBox.Items.Add(col);
            }
            finally
            {
                availableColsListBox.EndUpdate();
            }
        }
        
        //override for setting dialog size
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if(showColsListBox.Width > availableColsListBox.Width)
                Width += showColsListBox.Width - availableColsListBox.Width;
        }

        private bool ListContainsColumn(ListBox.ObjectCollection list, BrariVanGridColumn col)
        {
            ColumnFieldComparer cmp = new ColumnFieldComparer();
            for (int i = 0; i < list.Count; i++)
            {
                BrariVanGridColumn listCol = list[i] as BrariVanGridColumn;
                if (cmp.Compare(col, listCol) == 0)
                    return true;
            }
            return false;
        }

        private void SwapColumns(int oldIndex, int newIndex)
        {
            if (oldIndex != newIndex)
            {
                object item = showColsListBox.Items[oldIndex];
                showColsListBox.ListBox.Items.RemoveAt(oldIndex);
                showColsListBox.ListBox.Items.Insert(newIndex, item);
                showColsListBox.ListBox.SetSelected(newIndex, true);
                showColsListBox.ListBox.SetSelected(oldIndex, false);
            }
        }
        #endregion

        #region Properties
        public IList VisibleColumns
        {
            get { return _visibleCols; }
        }
        public IList GroupedColumns
        {
            get { return _groupedCols; }
        }
        public bool ShowGroupBox
        {
            get { return showGroupBoxCheckBox.Checked; }
        }
        public bool ShowAutoFilterRow
        {
            get { return showAutoFilterCheckBox.Checked; }
        }
        public bool ShowIndicator
        {
            get { return showIndicatorCheckBox.Checked; }
        }
        public int MaxRows
        {
            get
            {
                if (!maxRowsModeComboBox.ComboBox.Enabled)
                    return _view.MaxRows;
                if (maxRowsModeComboBox.ComboBox.SelectedIndex == 0)
                    return 0;
                if (maxRowsModeComboBox.ComboBox.SelectedIndex == 1)
                    return -1;
                return (int)maxRowsUpDown.Value;
            }
        }

        public bool AutoRefresh
        {
            get
            {
                return autoRefreshCheckBox.Checked;
            }
        }
        public int AutoRefreshInterval
        {
            get
            {
                return  Convert.ToInt32(refreshIntervalUpDown.Value);
            }
        }

        #endregion
        #region Format Rule methods
        protected void AddFormatRule()
        {
            FormatRuleDialog dlg = new FormatRuleDialog();
            if (dlg.Execute(_view, null))
            {
                _rules.Add(dlg.StyleCondition);
                _rulesModified = true;
                formatGridControl.RefreshDataSource();
                SyncButtons();
            }
        }
        protected void DeleteFormatRule()
        {
            formatGridView.DeleteSelectedRows();
            _rulesModified = true;
            SyncButtons();
        }
        protected void EditFormatRule(StyleFormatCondition condition)
        {
            FormatRuleDialog dlg = new FormatRuleDialog();
            if (dlg.Execute(_view, condition))
            {
                _rulesModified = true;
                formatGridControl.RefreshDataSource();
                SyncButtons();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool FormatRulesModified
        {
            get { return _rulesModified; }
        }
        #endregion
        #region Standard properties

        private static void InvertSelection(ListBox activeListBox)
        {
            for (int i = 0; i < activeListBox.Items.Count; i++)
                activeListBox.SetSelected(i, !activeListBox.GetSelected(i));
        }
        private static void SelectAll(ListBox activeListBox)
        {
            for (int i = 0; i < activeListBox.Items.Count; i++)
                activeListBox.SetSelected(i, true);
        }
        private void DoMoveColumnsUp()
        {
            showColsListBox.BeginUpdate();
            try
            {
                for (int i = 0; i < showColsListBox.SelectedIndices.Count; i++)
                {
                    int currentIndex = showColsListBox.SelectedIndices[i];
                    int newIndex = currentIndex - 1;
                    if (newIndex < 0)
                        break; // reached the top 
                    SwapColumns(currentIndex, newIndex);
                }
            }
            finally
            {
                showColsListBox.EndUpdate();
            }
        }
        private void DoMoveColumnsDown()
        {
            showColsListBox.BeginUpdate();
            try
            {
                for (int i = showColsListBox.SelectedIndices.Count - 1; i > -1; i--)
                {
                    int currentIndex = showColsListBox.SelectedIndices[i];
                    int newIndex = currentIndex + 1;
                    if (newIndex >= showColsListBox.Items.Count)
                        break; // reached the end
                    SwapColumns(currentIndex, newIndex);
                }
            }
            finally
            {
                showColsListBox.EndUpdate();
            }
        }
        private void ListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            SyncButtons();
        }
        private void AddColumns(object sender, EventArgs e)
        {
            availableColsListBox.BeginUpdate();
            showColsListBox.BeginUpdate();
            try
            {
                showColsListBox.ListBox.ClearSelected();
                int index = availableColsListBox.ListBox.SelectedIndex;
                while (availableColsListBox.SelectedItems.Count > 0)
                {
                    BrariVanGridColumn selectedColumn = availableColsListBox.SelectedItems[0] as BrariVanGridColumn;
                    int newIndex = showColsListBox.Items.Add(selectedColumn);
                    showColsListBox.ListBox.SetSelected(newIndex, true);
                    availableColsListBox.Items.Remove(selectedColumn);
                }
                if (index < availableColsListBox.ListBox.Items.Count)
                    availableColsListBox.ListBox.SelectedIndex = index;
                else
                    availableColsListBox.ListBox.SelectedIndex = availableColsListBox.ListBox.Items.Count - 1;

                SyncButtons();
            }
            finally
            {
                availableColsListBox.EndUpdate();
                showColsListBox.EndUpdate();
            }
        }
        private void RemoveColumns(object sender, EventArgs e)
        {
            ArrayList list = new ArrayList(availableColsListBox.Items.Count + showColsListBox.Items.Count);
            list.AddRange(availableColsListBox.Items);
            list.AddRange(showColsListBox.SelectedItems);
            list.Sort(new ColumnComparer());
            availableColsListBox.BeginUpdate();
            showColsListBox.BeginUpdate();
            try
            {
                availableColsListBox.Items.Clear();
                for (int i = 0; i < list.Count; i++)
                    availableColsListBox.Items.Add(list[i]);
                int index = showColsListBox.ListBox.SelectedIndex;
                //Delete in reverse order to avoid change in index for items not yet deleted
                for (int i = showColsListBox.SelectedItems.Count - 1; i >= 0; i--)
                {
                    object selectedItem = showColsListBox.SelectedItems[i];
                    showColsListBox.Items.Remove(selectedItem);
                    int itemIndex = availableColsListBox.Items.IndexOf(selectedItem);
                    if (itemIndex != -1)
                        availableColsListBox.ListBox.SetSelected(itemIndex, true);
                }
                if (index < showColsListBox.ListBox.Items.Count)
                    showColsListBox.ListBox.SelectedIndex = index;
                else
                    showColsListBox.ListBox.SelectedIndex = showColsListBox.ListBox.Items.Count - 1;
                SyncButtons();
            }
            finally
            {
                availableColsListBox.EndUpdate();
                showColsListBox.EndUpdate();
            }
        }
        private void MoveColumnsUp(object sender, EventArgs e)
        {
            DoMoveColumnsUp();
        }
        private void MoveColumnsDown(object sender, EventArgs e)
        {
            DoMoveColumnsDown();
        }
        private void AddFormatRuleClick(object sender, EventArgs e)
        {
            AddFormatRule();
        }
        private void EditFormatRuleClick(object sender, EventArgs e)
        {
            StyleFormatCondition condition = formatGridView.GetRow(formatGridView.FocusedRowHandle) as StyleFormatCondition;
            EditFormatRule(condition);
        }
        private void DeleteFormatRuleClick(object sender, EventArgs e)
        {
            DeleteFormatRule();
        }
        private void FormatGridViewCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            StyleFormatCondition row = _rules[e.ListSourceRowIndex];

            if (e.Column == ruleColumn)
                if (e.IsGetData)
                    e.Value = row.Tag;

            if (e.Column == columnAffectedColumn)
                if (e.IsGetData)
                    e.Value = row.Column.Caption;

            if (e.Column == sampleColumn)
                if (e.IsGetData)
                    e.Value = "Sample Text";
        }

        private void FormatGridViewRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column == sampleColumn)
            {
                AppearanceObjectEx appearance = formatGridView.GetRowCellValue(e.RowHandle, "Appearance") as AppearanceObjectEx;
                e.Appearance.BackColor = appearance.BackColor;
                e.Appearance.ForeColor = appearance.ForeColor;
                e.Appearance.Font = appearance.Font;
            }
        }

        /// <summary>
        /// Setting the NumericUpDown's value to zero when enabled is set to false.
        /// This is necessary because the background color is set to white on numeric updowns with a value of zero, when they are disabled.
        /// </summary>
        private void maxRowsUpDownEnabledChanged(object sender, EventArgs e)
        {
            if (!maxRowsUpDown.Enabled) maxRowsUpDown.Value = 0;
        }

        private void maxRowsModeSelectedIndexChanged(object sender, EventArgs e)
        {
            maxRowsUpDown.Enabled = maxRowsModeComboBox.ComboBox.SelectedIndex == 2;
        }

        private void ColumnListBoxDoubleClick(object sender, EventArgs e)
        {
            //this will handle double clicking a selection in either list box
            if (sender == showColsListBox.ListBox)
            {
                int index = showColsListBox.ListBox.SelectedIndex;
                availableColsListBox.SelectedIndex = -1;
                RemoveColumns(null, new EventArgs());
                if (index < showColsListBox.ListBox.Items.Count)
                    showColsListBox.ListBox.SelectedIndex = index;
            }
            else if (sender == availableColsListBox.ListBox)
            {
                int index = availableColsListBox.ListBox.SelectedIndex;
                showColsListBox.SelectedIndex = -1;
                AddColumns(null, new EventArgs());
                if (index < availableColsListBox.ListBox.Items.Count)
                    availableColsListBox.ListBox.SelectedIndex = index;
            }
        }
        #endregion

        #region Right mouse button on grid column context menu methods
        private void SelectAllClick(object sender, EventArgs e)
        {
            SelectAll(showColsListBox.ListBox);
        }
        private void InvertSelectionClick(object sender, EventArgs e)
        {
            InvertSelection(showColsListBox.ListBox);
        }
        private void MoveToTopClick(object sender, EventArgs e)
        {
            ListBox activeListBox = showColsListBox.ListBox;
            activeListBox.BeginUpdate();
            try
            {
                BrariVanGridColumn[] cols = new BrariVanGridColumn[activeListBox.SelectedIndices.Count];
                int i = 0;
                foreach (BrariVanGridColumn col in activeListBox.SelectedItems)
                {
                    cols[i] = col; 
                    i++;
                }
                int index = 0;
                foreach (BrariVanGridColumn col in cols)
                {
                    var oldIndex = activeListBox.Items.IndexOf(col);
                    SwapColumns(oldIndex, index);
                    index++;
                }
            }
            finally
            {
                activeListBox.EndUpdate();
            }
        }
        private void MoveToBottomClick(object sender, EventArgs e)
        {
            ListBox activeListBox = showColsListBox.ListBox;
            activeListBox.BeginUpdate();
            try
            {
                BrariVanGridColumn[] cols = new BrariVanGridColumn[activeListBox.SelectedIndices.Count];
                int i = 0;
                foreach (BrariVanGridColumn col in activeListBox.SelectedItems)
                {
                    cols[i] = col;
                    i++;
                }
                int index = activeListBox.Items.Count - 1;
                foreach (BrariVanGridColumn col in cols)
                {
                    var oldIndex = activeListBox.Items.IndexOf(col);
                    SwapColumns(oldIndex, index);
                }
            }
            finally
            {
                activeListBox.EndUpdate();
            }
        }
        #endregion
        #region key events
        private void showColsListBoxKeyUp(object sender, KeyEventArgs e)
        {
            _moving = false;
            if ((e.Control && e.KeyCode == Keys.Up) || (e.Control && e.KeyCode == Keys.Down))
            {
                SyncButtons();
            }
        }
        private void showColsListKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control && e.KeyCode == Keys.Up) || (e.Control && e.KeyCode == Keys.Down))
            {
                _moving = true;
            }
            else if (e.KeyCode == Keys.Left)
            {
                RemoveColumns(sender, new EventArgs());
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Right)
            {
                AddColumns(sender, new EventArgs());
                e.Handled = true;
            }
        }
        private void availableColsListKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                AddColumns(sender, new EventArgs());
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Left)
            {
                RemoveColumns(sender, new EventArgs());
                e.Handled = true;
            }
        }
        #endregion

        private void showListMenuOpening(object sender, CancelEventArgs e)
        {
            bool selectedIndexGreaterThanZero = showColsListBox.ListBox.SelectedIndex != -1;

            SelectAllItem.Enabled = (showColsListBox.ListBox.Items.Count > 0);
            invertSelectionItem.Enabled = (showColsListBox.ListBox.Items.Count > 0);
            moveDownItem.Enabled = selectedIndexGreaterThanZero;
            moveUpItem.Enabled = selectedIndexGreaterThanZero;
            moveToBottomItem.Enabled = selectedIndexGreaterThanZero;
            moveToTopItem.Enabled = selectedIndexGreaterThanZero;
        }

        private void formatGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SyncButtons();
        }

        private void formatGridView_DoubleClick(object sender, EventArgs e)
        {
            SyncButtons();

            if (editFormatRuleButton.Enabled) EditFormatRuleClick(editFormatRuleButton, new EventArgs());
        }

        private void autoRefreshCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            refreshIntervalUpDown.Enabled = autoRefreshCheckBox.Checked;
        }

        private void customizeGridButtonBar_HelpButtonClick(object sender, EventArgs e)
        {
            Help();
        }

        #region Windows Form Designer generated code

        private IContainer components;
        private DialogButtonBar customizeGridButtonBar;
        private BrariVanXtraTabControl customizeTabControl;
        private BrariVanTabPage columnsPage;
        private BrariVanTabPage formatPage;
        private TableLayoutPanel columnChooserLayoutPanel;
        private BrariVanLabeledListBox showColsListBox;
        private BrariVanLabeledListBox availableColsListBox;
        private BrariVanButton removeButton;
        private BrariVanButton addButton;
        private FlowLayoutPanel flowLayoutPanel1;
        private BrariVanButton moveUpButton;
        private BrariVanButton moveDownButton;
        private FlowLayoutPanel flowLayoutPanel2;
        private BrariVanButton deleteFormatRuleButton;
        private BrariVanButton addFormatRuleButton;
        private BrariVanGridControl formatGridControl;
        private BrariVanButton editFormatRuleButton;
        private BrariVanTabPage preferencePage;
        private BrariVanGroupBox dataPreferenceGroupBox;
        private BrariVanGroupBox visualPreferencesGroupBox;
        private TableLayoutPanel visualLayoutPanel;
        private BrariVanCheckBox showGroupBoxCheckBox;
        private BrariVanCheckBox showAutoFilterCheckBox;
        private BrariVanCheckBox showIndicatorCheckBox;
        private TableLayoutPanel dataLayoutPanel;
        private BrariVanLabeledComboBox maxRowsModeComboBox;
        private BrariVanLabeledNumericUpDown maxRowsUpDown;
        private BrariVanGridView formatGridView;
        private BrariVanGridColumn ruleColumn;
        private BrariVanGridColumn columnAffectedColumn;
        private BrariVanGridColumn sampleColumn;
        private BrariVanContextMenuStrip showListMenuStrip;
        private BrariVanToolStripMenuItem SelectAllItem;
        private BrariVanToolStripMenuItem invertSelectionItem;
        private BrariVanToolStripMenuItem moveToTopItem;
        private BrariVanToolStripMenuItem moveToBottomItem;
        private ToolStripSeparator showListSeparatorItem;
        private BrariVanToolStripMenuItem moveUpItem;
        private BrariVanToolStripMenuItem moveDownItem;
        private ToolStripSeparator toolStripSeparator1;
        private BrariVanLabeledNumericUpDown refreshIntervalUpDown;
        private BrariVanCheckBox autoRefreshCheckBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            MetadataLinkableContainer selectAllItemMetadata = new MetadataLinkableContainer();
            MetadataLinkableContainer invertSelectionItemMetadata = new MetadataLinkableContainer();
            MetadataLinkableContainer moveUpItemMetadata = new MetadataLinkableContainer();
            MetadataLinkableContainer moveDownItemMetadata = new MetadataLinkableContainer();
            MetadataLinkableContainer moveToTopItemMetadata = new MetadataLinkableContainer();
            MetadataLinkableContainer moveToBottomItemMetadata = new MetadataLinkableContainer();
            MetadataLeaf columnsPageMetadata = new MetadataLeaf();
            MetadataLeaf showColsListBoxMetadata = new MetadataLeaf();
            MetadataLeaf availableColsListBoxMetadata = new MetadataLeaf();
            MetadataLeaf removeButtonMetadata = new MetadataLeaf();
            MetadataLeaf moveUpButtonMetadata = new MetadataLeaf();
            MetadataLeaf moveDownButtonMetadata = new MetadataLeaf();
            MetadataLeaf addButtonMetadata = new MetadataLeaf();
            MetadataLeaf formatPageMetadata = new MetadataLeaf();
            MetadataLeaf editFormatRuleButtonMetadata = new MetadataLeaf();
            MetadataLeaf deleteFormatRuleButtonMetadata = new MetadataLeaf();
            MetadataLeaf addFormatRuleButtonMetadata = new MetadataLeaf();
            MetadataLeaf preferencePageMetadata = new MetadataLeaf();
            MetadataLeaf dataPreferenceGroupBoxMetadata = new MetadataLeaf();
            MetadataLeaf maxRowsUpDownMetadata = new MetadataLeaf();
            MetadataLeaf refreshIntervalUpDownMetadata = new MetadataLeaf();
            MetadataLeaf maxRowsModeComboBoxMetadata = new MetadataLeaf();
            MetadataLeaf autoRefreshCheckBoxMetadata = new MetadataLeaf();
            MetadataLeaf visualPreferencesGroupBoxMetadata = new MetadataLeaf();
            MetadataLeaf showGroupBoxCheckBoxMetadata = new MetadataLeaf();
            MetadataLeaf showAutoFilterCheckBoxMetadata = new MetadataLeaf();
            MetadataLeaf showIndicatorCheckBoxMetadata = new MetadataLeaf();
            MetadataLeaf helpButtonMetadata = new MetadataLeaf();
            MetadataLeaf cancelButtonMetadata = new MetadataLeaf();
            MetadataLeaf acceptButtonMetadata = new MetadataLeaf();
            MetadataContainer buttonBarMetadata = new MetadataContainer();
            SelectAllItem = new BrariVanToolStripMenuItem();
            invertSelectionItem = new BrariVanToolStripMenuItem();
            moveUpItem = new BrariVanToolStripMenuItem();
            moveDownItem = new BrariVanToolStripMenuItem();
            moveToTopItem = new BrariVanToolStripMenuItem();
            moveToBottomItem = new BrariVanToolStripMenuItem();
            columnsPage = new BrariVanTabPage();
            columnChooserLayoutPanel = new TableLayoutPanel();
            showColsListBox = new BrariVanLabeledListBox();
            availableColsListBox = new BrariVanLabeledListBox();
            removeButton = new BrariVanButton();
            flowLayoutPanel1 = new FlowLayoutPanel();
            moveUpButton = new BrariVanButton();
            moveDownButton = new BrariVanButton();
            addButton = new BrariVanButton();
            formatPage = new BrariVanTabPage();
            formatGridControl = new BrariVanGridControl();
            formatGridView = new BrariVanGridView();
            ruleColumn = new BrariVanGridColumn();
            columnAffectedColumn = new BrariVanGridColumn();
            sampleColumn = new BrariVanGridColumn();
            flowLayoutPanel2 = new FlowLayoutPanel();
            editFormatRuleButton = new BrariVanButton();
            deleteFormatRuleButton = new BrariVanButton();
            addFormatRuleButton = new BrariVanButton();
            preferencePage = new BrariVanTabPage();
            dataPreferenceGroupBox = new BrariVanGroupBox();
            dataLayoutPanel = new TableLayoutPanel();
            maxRowsUpDown = new BrariVanLabeledNumericUpDown();
            refreshIntervalUpDown = new BrariVanLabeledNumericUpDown();
            maxRowsModeComboBox = new BrariVanLabeledComboBox();
            autoRefreshCheckBox = new BrariVanCheckBox();
            visualPreferencesGroupBox = new BrariVanGroupBox();
            visualLayoutPanel = new TableLayoutPanel();
            showGroupBoxCheckBox = new BrariVanCheckBox();
            showAutoFilterCheckBox = new BrariVanCheckBox();
            showIndicatorCheckBox = new BrariVanCheckBox();
            customizeGridButtonBar = new DialogButtonBar();
            showListMenuStrip = new BrariVanContextMenuStrip(components);
            showListSeparatorItem = new ToolStripSeparator();
            toolStripSeparator1 = new ToolStripSeparator();
            customizeTabControl = new BrariVanXtraTabControl();
            columnsPage.SuspendLayout();
            columnChooserLayoutPanel.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            formatPage.SuspendLayout();
            ((ISupportInitialize)formatGridControl).BeginInit();
            ((ISupportInitialize)formatGridView).BeginInit();
            flowLayoutPanel2.SuspendLayout();
            preferencePage.SuspendLayout();
            dataPreferenceGroupBox.SuspendLayout();
            dataLayoutPanel.SuspendLayout();
            visualPreferencesGroupBox.SuspendLayout();
            visualLayoutPanel.SuspendLayout();
            showListMenuStrip.SuspendLayout();
            ((ISupportInitialize)customizeTabControl).BeginInit();
            customizeTabControl.SuspendLayout();
            SuspendLayout();
            // 
            // SelectAllItem
            // 
            SelectAllItem.Name = "SelectAllItem";
            SelectAllItem.ShortcutKeys = Keys.Control | Keys.A;
            SelectAllItem.Size = new Size(241, 22);
            SelectAllItem.Text = "Select All";
            SelectAllItem.Click += SelectAllClick;
            // 
            // invertSelectionItem
            // 
            invertSelectionItem.Name = "invertSelectionItem";
            invertSelectionItem.Size = new Size(241, 22);
            invertSelectionItem.Text = "Invert Selection";
            invertSelectionItem.Click += InvertSelectionClick;
            // 
            // moveUpItem
            // 
            moveUpItem.Name = "moveUpItem";
            moveUpItem.ShortcutKeys = Keys.Control | Keys.Up;
            moveUpItem.Size = new Size(241, 22);
            moveUpItem.Text = "Move Up";
            moveUpItem.Click += MoveColumnsUp;
            // 
            // moveDownItem
            // 
            moveDownItem.Name = "moveDownItem";
            moveDownItem.ShortcutKeys = Keys.Control | Keys.Down;
            moveDownItem.Size = new Size(241, 22);
            moveDownItem.Text = "Move Down";
            moveDownItem.Click += MoveColumnsDown;
            // 
            // moveToTopItem
            // 
            moveToTopItem.Name = "moveToTopItem";
            moveToTopItem.ShortcutKeys = Keys.Control | Keys.Alt | Keys.Up;
            moveToTopItem.Size = new Size(241, 22);
            moveToTopItem.Text = "Move to Top";
            moveToTopItem.Click += MoveToTopClick;
            // 
            // moveToBottomItem
            // 
            moveToBottomItem.Name = "moveToBottomItem";
            moveToBottomItem.ShortcutKeys = Keys.Control | Keys.Alt | Keys.Down;
            moveToBottomItem.Size = new Size(241, 22);
            moveToBottomItem.Text = "Move to Bottom";
            moveToBottomItem.Click += MoveToBottomClick;
            // 
            // columnsPage
            // 
            columnsPage.Controls.Add(columnChooserLayoutPanel);
            columnsPage.Name = "columnsPage";
            columnsPage.Padding = new Padding(5, 5, 5, 0);
            columnsPage.Size = new Size(501, 272);
            columnsPage.Text = "Columns";
            // 
            // columnChooserLayoutPanel
            // 
            columnChooserLayoutPanel.ColumnCount = 3;
            columnChooserLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            columnChooserLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            columnChooserLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            columnChooserLayoutPanel.Controls.Add(showColsListBox, 2, 0);
            columnChooserLayoutPanel.Controls.Add(availableColsListBox, 0, 0);
            columnChooserLayoutPanel.Controls.Add(removeButton, 1, 1);
            columnChooserLayoutPanel.Controls.Add(flowLayoutPanel1, 2, 3);
            columnChooserLayoutPanel.Controls.Add(addButton, 1, 0);
            columnChooserLayoutPanel.Dock = DockStyle.Fill;
            columnChooserLayoutPanel.Location = new Point(5, 5);
            columnChooserLayoutPanel.Name = "columnChooserLayoutPanel";
            columnChooserLayoutPanel.RowCount = 4;
            columnChooserLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            columnChooserLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            columnChooserLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            columnChooserLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            columnChooserLayoutPanel.Size = new Size(491, 267);
            columnChooserLayoutPanel.TabIndex = 0;
            // 
            // showColsListBox
            // 
            showColsListBox.Caption = "Show these columns in this order:";
            showColsListBox.DataSource = null;
            showColsListBox.DisplayMember = "Caption";
            showColsListBox.Dock = DockStyle.Fill;
            showColsListBox.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
            showColsListBox.FormKey = null;
            showColsListBox.HasPaddingForErrorIcon = false;
            showColsListBox.Location = new Point(293, 0);
            showColsListBox.Margin = new Padding(0);
            showColsListBox.MinimumSize = new Size(198, 237);
            showColsListBox.Name = "showColsListBox";
            columnChooserLayoutPanel.SetRowSpan(showColsListBox, 3);
            showColsListBox.SelectedIndex = -1;
            showColsListBox.SelectedItem = null;
            showColsListBox.SelectionMode = SelectionMode.MultiExtended;
            showColsListBox.Size = new Size(198, 237);
            showColsListBox.TabIndex = 5;
            showColsListBox.SelectedIndexChanged += ListBoxSelectedIndexChanged;
            // 
            // availableColsListBox
            // 
            availableColsListBox.Caption = "Available Columns:";
            availableColsListBox.DataSource = null;
            availableColsListBox.DisplayMember = "Caption";
            availableColsListBox.Dock = DockStyle.Fill;
            availableColsListBox.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
            availableColsListBox.FormKey = null;
            availableColsListBox.HasPaddingForErrorIcon = false;
            availableColsListBox.Location = new Point(0, 0);
            availableColsListBox.Margin = new Padding(0);
            availableColsListBox.Name = "availableColsListBox";
            columnChooserLayoutPanel.SetRowSpan(availableColsListBox, 3);
            availableColsListBox.SelectedIndex = -1;
            availableColsListBox.SelectedItem = null;
            availableColsListBox.SelectionMode = SelectionMode.MultiExtended;
            availableColsListBox.Size = new Size(198, 237);
            availableColsListBox.TabIndex = 0;
            availableColsListBox.SelectedIndexChanged += ListBoxSelectedIndexChanged;
            // 
            // removeButton
            // 
            removeButton.AutoSize = true;
            removeButton.Dock = DockStyle.Fill;
            removeButton.Location = new Point(208, 43);
            removeButton.Margin = new Padding(10, 3, 10, 0);
            removeButton.MaximumSize = new Size(200, 23);
            removeButton.MinimumSize = new Size(75, 23);
            removeButton.Name = "removeButton";
            removeButton.Size = new Size(75, 23);
            removeButton.TabIndex = 2;
            removeButton.Text = "<- Remove";
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += RemoveColumns;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.Controls.Add(moveUpButton);
            flowLayoutPanel1.Controls.Add(moveDownButton);
            flowLayoutPanel1.Location = new Point(296, 240);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(162, 24);
            flowLayoutPanel1.TabIndex = 7;
            // 
            // moveUpButton
            // 
            moveUpButton.AutoSize = true;
            moveUpButton.Location = new Point(3, 0);
            moveUpButton.Margin = new Padding(3, 0, 3, 3);
            moveUpButton.MaximumSize = new Size(200, 23);
            moveUpButton.MinimumSize = new Size(75, 23);
            moveUpButton.Name = "moveUpButton";
            moveUpButton.Size = new Size(75, 23);
            moveUpButton.TabIndex = 6;
            moveUpButton.Text = "Move Up";
            moveUpButton.UseVisualStyleBackColor = true;
            moveUpButton.Click += MoveColumnsUp;
            // 
            // moveDownButton
            // 
            moveDownButton.AutoSize = true;
            moveDownButton.Location = new Point(84, 0);
            moveDownButton.Margin = new Padding(3, 0, 3, 3);
            moveDownButton.MaximumSize = new Size(200, 23);
            moveDownButton.MinimumSize = new Size(75, 23);
            moveDownButton.Name = "moveDownButton";
            moveDownButton.Size = new Size(75, 23);
            moveDownButton.TabIndex = 5;
            moveDownButton.Text = "Move Down";
            moveDownButton.UseVisualStyleBackColor = true;
            moveDownButton.Click += MoveColumnsDown;
            // 
            // addButton
            // 
            addButton.AutoSize = true;
            addButton.Dock = DockStyle.Fill;
            addButton.Location = new Point(208, 15);
            addButton.Margin = new Padding(10, 15, 10, 0);
            addButton.MaximumSize = new Size(200, 23);
            addButton.MinimumSize = new Size(75, 23);
            addButton.Name = "addButton";
            addButton.Size = new Size(75, 23);
            addButton.TabIndex = 1;
            addButton.Text = "Add ->";
            addButton.UseVisualStyleBackColor = true;
            addButton.Click += AddColumns;
            // 
            // formatPage
            // 
            formatPage.Controls.Add(formatGridControl);
            formatPage.Controls.Add(flowLayoutPanel2);
            formatPage.Name = "formatPage";
            formatPage.Size = new Size(501, 272);
            formatPage.Text = "Format";
            // 
            // formatGridControl
            // 
            formatGridControl.Dock = DockStyle.Fill;
            formatGridControl.EmbeddedNavigator.Name = "";
            formatGridControl.Location = new Point(0, 0);
            formatGridControl.LookAndFeel.Style = LookAndFeelStyle.Office2003;
            formatGridControl.LookAndFeel.UseWindowsXPTheme = true;
            formatGridControl.MainView = formatGridView;
            formatGridControl.Name = "formatGridControl";
            formatGridControl.Size = new Size(501, 234);
            formatGridControl.TabIndex = 2;
            formatGridControl.ViewCollection.AddRange(new BaseView[] { formatGridView });
            // 
            // formatGridView
            // 
            formatGridView.Columns.AddRange(new GridColumn[] { ruleColumn, columnAffectedColumn, sampleColumn });
            formatGridView.Corrupted = false;
            formatGridView.DisplayText = "";
            formatGridView.GridControl = formatGridControl;
            formatGridView.GridViewInfo = null;
            formatGridView.LastError = null;
            formatGridView.Name = "formatGridView";
            formatGridView.OptionsBehavior.AutoPopulateColumns = false;
            formatGridView.OptionsCustomization.AllowColumnMoving = false;
            formatGridView.OptionsCustomization.AllowFilter = false;
            formatGridView.OptionsCustomization.AllowGroup = false;
            formatGridView.OptionsCustomization.AllowSort = false;
            formatGridView.OptionsDetail.EnableMasterViewMode = false;
            formatGridView.OptionsFilter.AllowColumnMRUFilterList = false;
            formatGridView.OptionsFilter.AllowFilterEditor = false;
            formatGridView.OptionsFilter.AllowMRUFilterList = false;
            formatGridView.OptionsLayout.Columns.StoreAllOptions = true;
            formatGridView.OptionsLayout.StoreAllOptions = true;
            formatGridView.OptionsLayout.StoreAppearance = true;
            formatGridView.OptionsMenu.EnableColumnMenu = false;
            formatGridView.OptionsMenu.EnableFooterMenu = false;
            formatGridView.OptionsMenu.EnableGroupPanelMenu = false;
            formatGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            formatGridView.OptionsView.ShowGroupPanel = false;
            formatGridView.PaintStyleName = "Office2003";
            formatGridView.CustomUnboundColumnData += FormatGridViewCustomUnboundColumnData;
            formatGridView.FocusedRowChanged += formatGridView_FocusedRowChanged;
            formatGridView.DoubleClick += formatGridView_DoubleClick;
            formatGridView.RowCellStyle += FormatGridViewRowCellStyle;
            // 
            // ruleColumn
            // 
            ruleColumn.AccessibleDefaultActionDescription = null;
            ruleColumn.AccessibleDescription = null;
            ruleColumn.AccessibleName = null;
            ruleColumn.Caption = "Rule Name";
            ruleColumn.DataType = null;
            ruleColumn.DefaultValue = null;
            ruleColumn.FieldName = "ruleColumn";
            ruleColumn.HasLargeDistinctValueList = false;
            ruleColumn.Label = "Rule Name";
            ruleColumn.Mask = null;
            ruleColumn.MaxFieldLength = 0;
            ruleColumn.Name = "ruleColumn";
            ruleColumn.OptionsColumn.AllowEdit = false;
            ruleColumn.OptionsFilter.ImmediateUpdateAutoFilter = false;
            ruleColumn.UnboundType = UnboundColumnType.String;
            ruleColumn.Visible = true;
            ruleColumn.VisibleIndex = 0;
            // 
            // columnAffectedColumn
            // 
            columnAffectedColumn.AccessibleDefaultActionDescription = null;
            columnAffectedColumn.AccessibleDescription = null;
            columnAffectedColumn.AccessibleName = null;
            columnAffectedColumn.Caption = "Column Affected";
            columnAffectedColumn.DataType = null;
            columnAffectedColumn.DefaultValue = null;
            columnAffectedColumn.FieldName = "columnAffectedColumn";
            columnAffectedColumn.HasLargeDistinctValueList = false;
            columnAffectedColumn.Label = "Column Affected";
            columnAffectedColumn.Mask = null;
            columnAffectedColumn.MaxFieldLength = 0;
            columnAffectedColumn.Name = "columnAffectedColumn";
            columnAffectedColumn.OptionsColumn.AllowEdit = false;
            columnAffectedColumn.OptionsFilter.ImmediateUpdateAutoFilter = false;
            columnAffectedColumn.UnboundType = UnboundColumnType.String;
            columnAffectedColumn.Visible = true;
            columnAffectedColumn.VisibleIndex = 1;
            // 
            // sampleColumn
            // 
            sampleColumn.AccessibleDefaultActionDescription = null;
            sampleColumn.AccessibleDescription = null;
            sampleColumn.AccessibleName = null;
            sampleColumn.Caption = "Sample Cell";
            sampleColumn.DataType = null;
            sampleColumn.DefaultValue = null;
            sampleColumn.FieldName = "sampleColumn";
            sampleColumn.HasLargeDistinctValueList = false;
            sampleColumn.Label = "Sample Cell";
            sampleColumn.Mask = null;
            sampleColumn.MaxFieldLength = 0;
            sampleColumn.Name = "sampleColumn";
            sampleColumn.OptionsColumn.AllowEdit = false;
            sampleColumn.OptionsFilter.ImmediateUpdateAutoFilter = false;
            sampleColumn.UnboundType = UnboundColumnType.String;
            sampleColumn.Visible = true;
            sampleColumn.VisibleIndex = 2;
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Controls.Add(editFormatRuleButton);
            flowLayoutPanel2.Controls.Add(deleteFormatRuleButton);
            flowLayoutPanel2.Controls.Add(addFormatRuleButton);
            flowLayoutPanel2.Dock = DockStyle.Bottom;
            flowLayoutPanel2.FlowDirection = FlowDirection.RightToLeft;
            flowLayoutPanel2.Location = new Point(0, 234);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Padding = new Padding(0, 5, 0, 0);
            flowLayoutPanel2.Size = new Size(501, 38);
            flowLayoutPanel2.TabIndex = 1;
            // 
            // editFormatRuleButton
            // 
            editFormatRuleButton.Enabled = false;
            editFormatRuleButton.Location = new Point(423, 8);
            editFormatRuleButton.MaximumSize = new Size(200, 23);
            editFormatRuleButton.MinimumSize = new Size(75, 23);
            editFormatRuleButton.Name = "editFormatRuleButton";
            editFormatRuleButton.Size = new Size(75, 23);
            editFormatRuleButton.TabIndex = 2;
            editFormatRuleButton.Text = "Edit";
            editFormatRuleButton.UseVisualStyleBackColor = true;
            editFormatRuleButton.Visible = false;
            editFormatRuleButton.Click += EditFormatRuleClick;
            // 
            // deleteFormatRuleButton
            // 
            deleteFormatRuleButton.Enabled = false;
            deleteFormatRuleButton.Location = new Point(342, 8);
            deleteFormatRuleButton.MaximumSize = new Size(200, 23);
            deleteFormatRuleButton.MinimumSize = new Size(75, 23);
            deleteFormatRuleButton.Name = "deleteFormatRuleButton";
            deleteFormatRuleButton.Size = new Size(75, 23);
            deleteFormatRuleButton.TabIndex = 0;
            deleteFormatRuleButton.Text = "Delete";
            deleteFormatRuleButton.UseVisualStyleBackColor = true;
            deleteFormatRuleButton.Click += DeleteFormatRuleClick;
            // 
            // addFormatRuleButton
            // 
            addFormatRuleButton.Location = new Point(261, 8);
            addFormatRuleButton.MaximumSize = new Size(200, 23);
            addFormatRuleButton.MinimumSize = new Size(75, 23);
            addFormatRuleButton.Name = "addFormatRuleButton";
            addFormatRuleButton.Size = new Size(75, 23);
            addFormatRuleButton.TabIndex = 1;
            addFormatRuleButton.Text = "Add";
            addFormatRuleButton.UseVisualStyleBackColor = true;
            addFormatRuleButton.Click += AddFormatRuleClick;
            // 
            // preferencePage
            // 
            preferencePage.Controls.Add(dataPreferenceGroupBox);
            preferencePage.Controls.Add(visualPreferencesGroupBox);
            preferencePage.Name = "preferencePage";
            preferencePage.Size = new Size(501, 272);
            preferencePage.Text = "Preferences";
            // 
            // dataPreferenceGroupBox
            // 
            dataPreferenceGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dataPreferenceGroupBox.Controls.Add(dataLayoutPanel);
            dataPreferenceGroupBox.Location = new Point(16, 126);
            dataPreferenceGroupBox.Name = "dataPreferenceGroupBox";
            dataPreferenceGroupBox.Size = new Size(467, 133);
            dataPreferenceGroupBox.TabIndex = 1;
            dataPreferenceGroupBox.TabStop = false;
            dataPreferenceGroupBox.Text = "Data";
            // 
            // dataLayoutPanel
            // 
            dataLayoutPanel.AutoSize = true;
            dataLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            dataLayoutPanel.ColumnCount = 3;
            dataLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            dataLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            dataLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            dataLayoutPanel.Controls.Add(maxRowsUpDown, 2, 0);
            dataLayoutPanel.Controls.Add(refreshIntervalUpDown, 1, 2);
            dataLayoutPanel.Controls.Add(maxRowsModeComboBox, 0, 0);
            dataLayoutPanel.Controls.Add(autoRefreshCheckBox, 0, 1);
            dataLayoutPanel.Dock = DockStyle.Fill;
            dataLayoutPanel.Location = new Point(3, 16);
            dataLayoutPanel.Name = "dataLayoutPanel";
            dataLayoutPanel.RowCount = 3;
            dataLayoutPanel.RowStyles.Add(new RowStyle());
            dataLayoutPanel.RowStyles.Add(new RowStyle());
            dataLayoutPanel.RowStyles.Add(new RowStyle());
            dataLayoutPanel.Size = new Size(461, 114);
            dataLayoutPanel.TabIndex = 0;
            // 
            // maxRowsUpDown
            // 
            maxRowsUpDown.Caption = "Max. Rows:";
            maxRowsUpDown.Enabled = false;
            maxRowsUpDown.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
            maxRowsUpDown.FormKey = null;
            maxRowsUpDown.HasPaddingForErrorIcon = true;
            maxRowsUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            maxRowsUpDown.Location = new Point(200, 0);
            maxRowsUpDown.Margin = new Padding(0);
            maxRowsUpDown.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            maxRowsUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            maxRowsUpDown.MinimumSize = new Size(0, 35);
            maxRowsUpDown.Name = "maxRowsUpDown";
            maxRowsUpDown.Size = new Size(200, 35);
            maxRowsUpDown.TabIndex = 1;
            maxRowsUpDown.Text = "0";
            maxRowsUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // refreshIntervalUpDown
            // 
            refreshIntervalUpDown.Caption = "Minutes:";
            refreshIntervalUpDown.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
            refreshIntervalUpDown.FormKey = null;
            refreshIntervalUpDown.HasPaddingForErrorIcon = true;
            refreshIntervalUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            refreshIntervalUpDown.Location = new Point(20, 69);
            refreshIntervalUpDown.Margin = new Padding(0);
            refreshIntervalUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            refreshIntervalUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            refreshIntervalUpDown.MinimumSize = new Size(0, 35);
            refreshIntervalUpDown.Name = "refreshIntervalUpDown";
            refreshIntervalUpDown.Padding = new Padding(20, 0, 0, 0);
            refreshIntervalUpDown.Size = new Size(169, 37);
            refreshIntervalUpDown.TabIndex = 3;
            refreshIntervalUpDown.Text = "1";
            refreshIntervalUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // maxRowsModeComboBox
            // 
            maxRowsModeComboBox.Caption = "Max. Row Mode:";
            dataLayoutPanel.SetColumnSpan(maxRowsModeComboBox, 2);
            maxRowsModeComboBox.DataSource = null;
            maxRowsModeComboBox.Dock = DockStyle.Top;
            maxRowsModeComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            maxRowsModeComboBox.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
            maxRowsModeComboBox.FormKey = null;
            maxRowsModeComboBox.HasPaddingForErrorIcon = true;
            maxRowsModeComboBox.Location = new Point(0, 0);
            maxRowsModeComboBox.Margin = new Padding(0);
            maxRowsModeComboBox.Name = "maxRowsModeComboBox";
            maxRowsModeComboBox.Padding = new Padding(10, 0, 0, 0);
            maxRowsModeComboBox.Size = new Size(200, 36);
            maxRowsModeComboBox.TabIndex = 0;
            // 
            // autoRefreshCheckBox
            // 
            autoRefreshCheckBox.AutoSize = true;
            dataLayoutPanel.SetColumnSpan(autoRefreshCheckBox, 2);
            autoRefreshCheckBox.Location = new Point(3, 39);
            autoRefreshCheckBox.Name = "autoRefreshCheckBox";
            autoRefreshCheckBox.Padding = new Padding(10, 10, 0, 0);
            autoRefreshCheckBox.Size = new Size(98, 27);
            autoRefreshCheckBox.TabIndex = 2;
            autoRefreshCheckBox.Text = "Auto Refresh";
            autoRefreshCheckBox.UseVisualStyleBackColor = true;
            autoRefreshCheckBox.CheckedChanged += autoRefreshCheckBox_CheckedChanged;
            // 
            // visualPreferencesGroupBox
            // 
            visualPreferencesGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            visualPreferencesGroupBox.Controls.Add(visualLayoutPanel);
            visualPreferencesGroupBox.Location = new Point(13, 17);
            visualPreferencesGroupBox.Name = "visualPreferencesGroupBox";
            visualPreferencesGroupBox.Size = new Size(473, 100);
            visualPreferencesGroupBox.TabIndex = 0;
            visualPreferencesGroupBox.TabStop = false;
            visualPreferencesGroupBox.Text = "Visual";
            // 
            // visualLayoutPanel
            // 
            visualLayoutPanel.AutoScroll = true;
            visualLayoutPanel.ColumnCount = 2;
            visualLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            visualLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            visualLayoutPanel.Controls.Add(showGroupBoxCheckBox, 0, 0);
            visualLayoutPanel.Controls.Add(showAutoFilterCheckBox, 0, 1);
            visualLayoutPanel.Controls.Add(showIndicatorCheckBox, 0, 2);
            visualLayoutPanel.Dock = DockStyle.Fill;
            visualLayoutPanel.Location = new Point(3, 16);
            visualLayoutPanel.Name = "visualLayoutPanel";
            visualLayoutPanel.RowCount = 3;
            visualLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            visualLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            visualLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            visualLayoutPanel.Size = new Size(467, 81);
            visualLayoutPanel.TabIndex = 0;
            // 
            // showGroupBoxCheckBox
            // 
            showGroupBoxCheckBox.AutoSize = true;
            visualLayoutPanel.SetColumnSpan(showGroupBoxCheckBox, 2);
            showGroupBoxCheckBox.Location = new Point(3, 3);
            showGroupBoxCheckBox.Name = "showGroupBoxCheckBox";
            showGroupBoxCheckBox.Padding = new Padding(10, 0, 0, 0);
            showGroupBoxCheckBox.Size = new Size(131, 17);
            showGroupBoxCheckBox.TabIndex = 0;
            showGroupBoxCheckBox.Text = "Show Group By Box";
            showGroupBoxCheckBox.UseVisualStyleBackColor = true;
            // 
            // showAutoFilterCheckBox
            // 
            showAutoFilterCheckBox.AutoSize = true;
            visualLayoutPanel.SetColumnSpan(showAutoFilterCheckBox, 2);
            showAutoFilterCheckBox.Location = new Point(3, 30);
            showAutoFilterCheckBox.Name = "showAutoFilterCheckBox";
            showAutoFilterCheckBox.Padding = new Padding(10, 0, 0, 0);
            showAutoFilterCheckBox.Size = new Size(138, 17);
            showAutoFilterCheckBox.TabIndex = 1;
            showAutoFilterCheckBox.Text = "Show Auto Filter Row";
            showAutoFilterCheckBox.UseVisualStyleBackColor = true;
            // 
            // showIndicatorCheckBox
            // 
            showIndicatorCheckBox.AutoSize = true;
            visualLayoutPanel.SetColumnSpan(showIndicatorCheckBox, 2);
            showIndicatorCheckBox.Location = new Point(3, 57);
            showIndicatorCheckBox.Name = "showIndicatorCheckBox";
            showIndicatorCheckBox.Padding = new Padding(10, 0, 0, 0);
            showIndicatorCheckBox.Size = new Size(145, 17);
            showIndicatorCheckBox.TabIndex = 2;
            showIndicatorCheckBox.Text = "Show Indicator Column";
            showIndicatorCheckBox.UseVisualStyleBackColor = true;
            // 
            // customizeGridButtonBar
            // 
            customizeGridButtonBar.AcceptResult = DialogResult.OK;
            customizeGridButtonBar.AutoSize = true;
            customizeGridButtonBar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            customizeGridButtonBar.CancelResult = DialogResult.Cancel;
            customizeGridButtonBar.CausesValidation = false;
            customizeGridButtonBar.Dock = DockStyle.Bottom;
            customizeGridButtonBar.FormDefaultButtons = true;
            customizeGridButtonBar.Location = new Point(10, 308);
            customizeGridButtonBar.Margin = new Padding(0);
            helpButtonMetadata.ComponentName = "helpButton";
            helpButtonMetadata.Id = 351;
            helpButtonMetadata.ThisComponent = customizeGridButtonBar.HelpButton;
            cancelButtonMetadata.ComponentName = "cancelButton";
            cancelButtonMetadata.Id = 353;
            cancelButtonMetadata.ThisComponent = customizeGridButtonBar.CancelButton;
            acceptButtonMetadata.ComponentName = "acceptButton";
            acceptButtonMetadata.Id = 352;
            acceptButtonMetadata.ThisComponent = customizeGridButtonBar.AcceptButton;
            customizeGridButtonBar.MetadataIds.Add(helpButtonMetadata);
            customizeGridButtonBar.MetadataIds.Add(cancelButtonMetadata);
            customizeGridButtonBar.MetadataIds.Add(acceptButtonMetadata);
            customizeGridButtonBar.MinimumSize = new Size(300, 23);
            customizeGridButtonBar.Name = "customizeGridButtonBar";
            customizeGridButtonBar.Padding = new Padding(0, 20, 5, 0);
            customizeGridButtonBar.Size = new Size(507, 43);
            customizeGridButtonBar.TabIndex = 0;
            customizeGridButtonBar.HelpButtonClick += customizeGridButtonBar_HelpButtonClick;
            customizeGridButtonBar.ConsolidateMetadataIds();
            // 
            // showListMenuStrip
            // 
            showListMenuStrip.Items.AddRange(new ToolStripItem[] {
                SelectAllItem,
                invertSelectionItem,
                showListSeparatorItem,
                moveUpItem,
                moveDownItem,
                toolStripSeparator1,
                moveToTopItem,
                moveToBottomItem});
            selectAllItemMetadata.ComponentName = null;
            selectAllItemMetadata.Id = -1;
            selectAllItemMetadata.ThisComponent = SelectAllItem;
            invertSelectionItemMetadata.ComponentName = null;
            invertSelectionItemMetadata.Id = -1;
            invertSelectionItemMetadata.ThisComponent = invertSelectionItem;
            moveUpItemMetadata.ComponentName = null;
            moveUpItemMetadata.Id = -1;
            moveUpItemMetadata.ThisComponent = moveUpItem;
            moveDownItemMetadata.ComponentName = null;
            moveDownItemMetadata.Id = -1;
            moveDownItemMetadata.ThisComponent = moveDownItem;
            moveToTopItemMetadata.ComponentName = null;
            moveToTopItemMetadata.Id = -1;
            moveToTopItemMetadata.ThisComponent = moveToTopItem;
            moveToBottomItemMetadata.ComponentName = null;
            moveToBottomItemMetadata.Id = -1;
            moveToBottomItemMetadata.ThisComponent = moveToBottomItem;
            showListMenuStrip.MetadataIds.Add(selectAllItemMetadata);
            showListMenuStrip.MetadataIds.Add(invertSelectionItemMetadata);
            showListMenuStrip.MetadataIds.Add(moveUpItemMetadata);
            showListMenuStrip.MetadataIds.Add(moveDownItemMetadata);
            showListMenuStrip.MetadataIds.Add(moveToTopItemMetadata);
            showListMenuStrip.MetadataIds.Add(moveToBottomItemMetadata);
            showListMenuStrip.Name = "showListMenuStrip";
            showListMenuStrip.Size = new Size(242, 148);
            showListMenuStrip.Opening += showListMenuOpening;
            // 
            // showListSeparatorItem
            // 
            showListSeparatorItem.Name = "showListSeparatorItem";
            showListSeparatorItem.Size = new Size(238, 6);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(238, 6);
            // 
            // customizeTabControl
            // 
            customizeTabControl.Dock = DockStyle.Fill;
            customizeTabControl.Location = new Point(10, 10);
            customizeTabControl.MinimumSize = new Size(507, 298);
            customizeTabControl.Name = "customizeTabControl";
            customizeTabControl.SelectedTabPage = columnsPage;
            customizeTabControl.Size = new Size(507, 298);
            customizeTabControl.TabIndex = 1;
            customizeTabControl.TabPages.AddRange(new XtraTabPage[] { columnsPage, formatPage, preferencePage });
            // 
            // CustomizeGridDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            ClientSize = new Size(527, 356);
            Controls.Add(customizeTabControl);
            Controls.Add(customizeGridButtonBar);
            FormMetadataId = 350;
            HelpContextId = 4;
            MaximizeBox = false;
            columnsPageMetadata.ComponentName = "columnsPage";
            columnsPageMetadata.Id = 354;
            columnsPageMetadata.ThisComponent = columnsPage;
            showColsListBoxMetadata.ComponentName = "BrariVanLabeledListBox";
            showColsListBoxMetadata.Id = 358;
            showColsListBoxMetadata.ThisComponent = showColsListBox;
            availableColsListBoxMetadata.ComponentName = "BrariVanLabeledListBox";
            availableColsListBoxMetadata.Id = 355;
            availableColsListBoxMetadata.ThisComponent = availableColsListBox;
            removeButtonMetadata.ComponentName = "removeButton";
            removeButtonMetadata.Id = 357;
            removeButtonMetadata.ThisComponent = removeButton;
            moveUpButtonMetadata.ComponentName = "moveUpButton";
            moveUpButtonMetadata.Id = 359;
            moveUpButtonMetadata.ThisComponent = moveUpButton;
            moveDownButtonMetadata.ComponentName = "moveDownButton";
            moveDownButtonMetadata.Id = 360;
            moveDownButtonMetadata.ThisComponent = moveDownButton;
            addButtonMetadata.ComponentName = "addButton";
            addButtonMetadata.Id = 356;
            addButtonMetadata.ThisComponent = addButton;
            formatPageMetadata.ComponentName = "formatPage";
            formatPageMetadata.Id = 361;
            formatPageMetadata.ThisComponent = formatPage;
            editFormatRuleButtonMetadata.ComponentName = "editFormatRuleButton";
            editFormatRuleButtonMetadata.Id = -1;
            editFormatRuleButtonMetadata.ThisComponent = editFormatRuleButton;
            deleteFormatRuleButtonMetadata.ComponentName = "deleteFormatRuleButton";
            deleteFormatRuleButtonMetadata.Id = 364;
            deleteFormatRuleButtonMetadata.ThisComponent = deleteFormatRuleButton;
            addFormatRuleButtonMetadata.ComponentName = "addFormatRuleButton";
            addFormatRuleButtonMetadata.Id = 363;
            addFormatRuleButtonMetadata.ThisComponent = addFormatRuleButton;
            preferencePageMetadata.ComponentName = "preferencePage";
            preferencePageMetadata.Id = 626;
            preferencePageMetadata.ThisComponent = preferencePage;
            dataPreferenceGroupBoxMetadata.ComponentName = "dataPreferenceGroupBox";
            dataPreferenceGroupBoxMetadata.Id = 631;
            dataPreferenceGroupBoxMetadata.ThisComponent = dataPreferenceGroupBox;
            maxRowsUpDownMetadata.ComponentName = "BrariVanLabeledNumericUpDown";
            maxRowsUpDownMetadata.Id = 633;
            maxRowsUpDownMetadata.ThisComponent = maxRowsUpDown;
            refreshIntervalUpDownMetadata.ComponentName = "BrariVanLabeledNumericUpDown";
            refreshIntervalUpDownMetadata.Id = 4856;
            refreshIntervalUpDownMetadata.ThisComponent = refreshIntervalUpDown;
            maxRowsModeComboBoxMetadata.ComponentName = "BrariVanLabeledComboBox";
            maxRowsModeComboBoxMetadata.Id = 632;
            maxRowsModeComboBoxMetadata.ThisComponent = maxRowsModeComboBox;
            autoRefreshCheckBoxMetadata.ComponentName = "autoRefreshCheckBox";
            autoRefreshCheckBoxMetadata.Id = 4855;
            autoRefreshCheckBoxMetadata.ThisComponent = autoRefreshCheckBox;
            visualPreferencesGroupBoxMetadata.ComponentName = "visualPreferencesGroupBox";
            visualPreferencesGroupBoxMetadata.Id = 627;
            visualPreferencesGroupBoxMetadata.ThisComponent = visualPreferencesGroupBox;
            showGroupBoxCheckBoxMetadata.ComponentName = "showGroupBoxCheckBox";
            showGroupBoxCheckBoxMetadata.Id = 628;
            showGroupBoxCheckBoxMetadata.ThisComponent = showGroupBoxCheckBox;
            showAutoFilterCheckBoxMetadata.ComponentName = "showAutoFilterCheckBox";
            showAutoFilterCheckBoxMetadata.Id = 629;
            showAutoFilterCheckBoxMetadata.ThisComponent = showAutoFilterCheckBox;
            showIndicatorCheckBoxMetadata.ComponentName = "showIndicatorCheckBox";
            showIndicatorCheckBoxMetadata.Id = 630;
            showIndicatorCheckBoxMetadata.ThisComponent = showIndicatorCheckBox;
            buttonBarMetadata.ComponentName = "DialogButtonBar";
            buttonBarMetadata.ThisComponent = customizeGridButtonBar;
            MetadataIds.Add(columnsPageMetadata);
            MetadataIds.Add(showColsListBoxMetadata);
            MetadataIds.Add(availableColsListBoxMetadata);
            MetadataIds.Add(removeButtonMetadata);
            MetadataIds.Add(moveUpButtonMetadata);
            MetadataIds.Add(moveDownButtonMetadata);
            MetadataIds.Add(addButtonMetadata);
            MetadataIds.Add(formatPageMetadata);
            MetadataIds.Add(editFormatRuleButtonMetadata);
            MetadataIds.Add(deleteFormatRuleButtonMetadata);
            MetadataIds.Add(addFormatRuleButtonMetadata);
            MetadataIds.Add(preferencePageMetadata);
            MetadataIds.Add(dataPreferenceGroupBoxMetadata);
            MetadataIds.Add(maxRowsUpDownMetadata);
            MetadataIds.Add(refreshIntervalUpDownMetadata);
            MetadataIds.Add(maxRowsModeComboBoxMetadata);
            MetadataIds.Add(autoRefreshCheckBoxMetadata);
            MetadataIds.Add(visualPreferencesGroupBoxMetadata);
            MetadataIds.Add(showGroupBoxCheckBoxMetadata);
            MetadataIds.Add(showAutoFilterCheckBoxMetadata);
            MetadataIds.Add(showIndicatorCheckBoxMetadata);
            MetadataIds.Add(buttonBarMetadata);
            MinimizeBox = false;
            MinimumSize = new Size(535, 384);
            Name = "CustomizeGridDialog";
            Padding = new Padding(10, 10, 10, 5);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CustomizeGridDialog";
            columnsPage.ResumeLayout(false);
            columnChooserLayoutPanel.ResumeLayout(false);
            columnChooserLayoutPanel.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            formatPage.ResumeLayout(false);
            ((ISupportInitialize)formatGridControl).EndInit();
            ((ISupportInitialize)formatGridView).EndInit();
            flowLayoutPanel2.ResumeLayout(false);
            preferencePage.ResumeLayout(false);
            dataPreferenceGroupBox.ResumeLayout(false);
            dataPreferenceGroupBox.PerformLayout();
            dataLayoutPanel.ResumeLayout(false);
            dataLayoutPanel.PerformLayout();
            visualPreferencesGroupBox.ResumeLayout(false);
            visualLayoutPanel.ResumeLayout(false);
            visualLayoutPanel.PerformLayout();
            showListMenuStrip.ResumeLayout(false);
            ((ISupportInitialize)customizeTabControl).EndInit();
            customizeTabControl.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
