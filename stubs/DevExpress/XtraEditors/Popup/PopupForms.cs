// Stand-in for DevExpress (XtraEditors.Popup): the drop-down windows of the popup editors. Each is a borderless
// form under its editor, with a footer holding a close button and a size grip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupBaseFormViewInfo
    {
        public Rectangle SizeGripRect { get; set; }
        public Rectangle ContentRect { get; set; }
        public Rectangle FooterRect { get; set; }
    }

    /// <summary>The drop-down window: Content fills it above a footer (CloseButton at the left, the size grip at the right).</summary>
    [DesignerCategory("Code"), ToolboxItem(false)]
    public class PopupBaseForm : Form
    {
        private const int FooterHeight = 20;
        private readonly PopupBaseEdit _ownerEdit;
        private readonly SimpleButton _closeButton;
        private PopupBaseFormViewInfo _viewInfo;
        private Point _resizeStart;
        private Size _resizeStartSize;
        private bool _resizing;
        private object _resultValue;
        private bool _hasResultValue;
        private int _updateCount;

        public PopupBaseForm(PopupBaseEdit ownerEdit)
        {
            _ownerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            BackColor = SystemColors.Window;
            Padding = new Padding(1);
            _closeButton = new SimpleButton();
            _closeButton.Text = "\u00D7";
            _closeButton.Size = new Size(16, 16);
            _closeButton.TabStop = false;
            _closeButton.Click += delegate { OnCloseButtonClick(); };
            Controls.Add(_closeButton);
        }

        public PopupBaseEdit OwnerEdit
        {
            get { return _ownerEdit; }
        }

        public SimpleButton CloseButton
        {
            get { return _closeButton; }
        }

        public PopupBaseFormViewInfo ViewInfo
        {
            get { return _viewInfo ?? (_viewInfo = CreateViewInfo()); }
        }

        protected virtual PopupBaseFormViewInfo CreateViewInfo()
        {
            return new PopupBaseFormViewInfo();
        }

        protected virtual bool ShowFooter
        {
            get { return true; }
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>The value the editor takes when the popup closes without cancel.</summary>
        public object ResultValue
        {
            get { return _resultValue; }
            set { _resultValue = value; _hasResultValue = true; }
        }

        public bool HasResultValue
        {
            get { return _hasResultValue; }
        }

        public bool IsUpdateLocked
        {
            get { return _updateCount > 0; }
        }

        public virtual void BeginUpdate()
        {
            _updateCount++;
        }

        public virtual void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount == 0)
            {
                RefreshContent();
            }
        }

        /// <summary>Refills the content from the editor's current data.</summary>
        protected virtual void RefreshContent()
        {
        }

        /// <summary>The size the popup asks for (its width at least the editor's).</summary>
        protected virtual Size CalcFormSize()
        {
            int width = Math.Max(_ownerEdit.Width, _ownerEdit.Properties.PopupWidth);
            return new Size(width, 200);
        }

        /// <summary>Places the popup under the editor (above when there is no room) and shows it.</summary>
        public virtual void ShowPopupForm()
        {
            _hasResultValue = false;
            _resultValue = null;
            RefreshContent();
            Size size = CalcFormSize();
            Point location = _ownerEdit.PointToScreen(new Point(0, _ownerEdit.Height));
            Rectangle screen = Screen.FromControl(_ownerEdit).WorkingArea;
            if (location.Y + size.Height > screen.Bottom)
            {
                location.Y = Math.Max(screen.Top, location.Y - _ownerEdit.Height - size.Height);
            }
            if (location.X + size.Width > screen.Right)
            {
                location.X = Math.Max(screen.Left, screen.Right - size.Width);
            }
            Bounds = new Rectangle(location, size);
            Form owner = _ownerEdit.FindForm();
            if (owner != null && Owner != owner)
            {
                Owner = owner;
            }
            UpdateControlPositions();
            bool editorFocused = _ownerEdit.Focused;
            int selectionStart = _ownerEdit.SelectionStart;
            int selectionLength = _ownerEdit.SelectionLength;
            Show();
            BringToFront();
            // Mono focuses a shown form despite ShowWithoutActivation: typing goes on into the editor (opened by its
            // button, the editor gets the focus with its text selected).
            _ownerEdit.Focus();
            if (editorFocused)
            {
                _ownerEdit.Select(selectionStart, selectionLength);
            }
            else
            {
                _ownerEdit.SelectAll();
            }
        }

        public virtual void HidePopupForm()
        {
            Hide();
        }

        /// <summary>Selects the item at the index (-1: none).</summary>
        public virtual void SelectItem(int index)
        {
        }

        /// <summary>Keys the editor passes on while the popup is open (Up, Down, Page keys ...).</summary>
        public virtual void ProcessKeyDown(KeyEventArgs e)
        {
        }

        protected virtual void OnCloseButtonClick()
        {
            _ownerEdit.CancelPopup();
        }

        /// <summary>Lays out the content, footer, close button and size grip.</summary>
        protected virtual void UpdateControlPositions()
        {
            Rectangle client = ClientRectangle;
            client.Inflate(-1, -1);
            int footer = ShowFooter ? FooterHeight : 0;
            ViewInfo.ContentRect = new Rectangle(client.X, client.Y, client.Width, Math.Max(0, client.Height - footer));
            ViewInfo.FooterRect = new Rectangle(client.X, client.Bottom - footer, client.Width, footer);
            ViewInfo.SizeGripRect = new Rectangle(client.Right - 14, client.Bottom - 14, 14, 14);
            _closeButton.Visible = ShowFooter;
            _closeButton.Location = new Point(client.X + 2, ViewInfo.FooterRect.Y + (footer - _closeButton.Height) / 2);
            Control content = Content;
            if (content != null)
            {
                content.Bounds = ViewInfo.ContentRect;
            }
        }

        /// <summary>The control filling the popup above the footer.</summary>
        protected virtual Control Content
        {
            get { return null; }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateControlPositions();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (ShowFooter)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, ViewInfo.FooterRect);
                ControlPaint.DrawSizeGrip(e.Graphics, SystemColors.Control, ViewInfo.SizeGripRect);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && ViewInfo.SizeGripRect.Contains(e.Location))
            {
                _resizing = true;
                _resizeStart = PointToScreen(e.Location);
                _resizeStartSize = Size;
                Capture = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = _resizing || ViewInfo.SizeGripRect.Contains(e.Location) ? Cursors.SizeNWSE : Cursors.Default;
            if (_resizing)
            {
                Point now = PointToScreen(e.Location);
                Size = new Size(Math.Max(60, _resizeStartSize.Width + now.X - _resizeStart.X), Math.Max(40, _resizeStartSize.Height + now.Y - _resizeStart.Y));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _resizing = false;
            Capture = false;
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (Visible && !_ownerEdit.Focused)
            {
                _ownerEdit.CancelPopup();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                _ownerEdit.CancelPopup();
                return true;
            }
            if (keyData == Keys.Enter && HasResultValue)
            {
                _ownerEdit.ClosePopup();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>The list of a combo box: a ListBox of Properties.Items (owner-drawn when DrawItem has handlers).</summary>
    public class PopupListBoxForm : PopupBaseForm
    {
        private readonly PopupListBox _listBox;

        public PopupListBoxForm(ComboBoxEdit ownerEdit) : base(ownerEdit)
        {
            _listBox = new PopupListBox(this);
            _listBox.BorderStyle = BorderStyle.None;
            _listBox.IntegralHeight = false;
            _listBox.MouseClick += delegate(object sender, MouseEventArgs e)
            {
                int index = _listBox.IndexFromPoint(e.Location);
                if (index >= 0)
                {
                    SelectItem(index);
                    OwnerEdit.ClosePopup();
                }
            };
            _listBox.DrawItem += OnListDrawItem;
            Controls.Add(_listBox);
        }

        public new ComboBoxEdit OwnerEdit
        {
            get { return (ComboBoxEdit)base.OwnerEdit; }
        }

        public ListBox ListBox
        {
            get { return _listBox; }
        }

        protected override Control Content
        {
            get { return _listBox; }
        }

        protected override bool ShowFooter
        {
            get { return false; }
        }

        protected override Size CalcFormSize()
        {
            Size size = base.CalcFormSize();
            // This stub always caps the list at seven rows and never reads a row-count setting;
            // DevExpress sizes a combo box's drop-down by Properties.DropDownRows, whose default
            // is 7.
            int rows = Math.Max(1, Math.Min(7, _listBox.Items.Count));
            return new Size(size.Width, rows * _listBox.ItemHeight + 4);
        }

        protected override void RefreshContent()
        {
            RepositoryItemComboBox properties = OwnerEdit.Properties;
            _listBox.DrawMode = properties.HasDrawItem ? DrawMode.OwnerDrawFixed : DrawMode.Normal;
            _listBox.BeginUpdate();
            _listBox.Items.Clear();
            foreach (object item in properties.Items)
            {
                _listBox.Items.Add(item ?? string.Empty);
            }
            _listBox.EndUpdate();
            _listBox.SelectedIndex = Math.Min(OwnerEdit.SelectedIndex, _listBox.Items.Count - 1);
        }

        public override void SelectItem(int index)
        {
            if (index >= -1 && index < _listBox.Items.Count)
            {
                _listBox.SelectedIndex = index;
            }
            if (index >= 0 && index < _listBox.Items.Count)
            {
                object item = _listBox.Items[index];
                ImageComboBoxItem imageItem = item as ImageComboBoxItem;
                ResultValue = imageItem != null ? imageItem.Value : item;
            }
        }

        public override void ProcessKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                int index = _listBox.SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1);
                SelectItem(Math.Max(0, Math.Min(_listBox.Items.Count - 1, index)));
                e.Handled = true;
            }
        }

        private void OnListDrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                AppearanceObject appearance = new AppearanceObject();
                appearance.Assign(OwnerEdit.Properties.Appearance);
                ListBoxDrawItemEventArgs args = new ListBoxDrawItemEventArgs(cache, appearance, e.Bounds, _listBox.Items[e.Index], e.Index, (e.State & DrawItemState.Selected) != 0 ? DrawItemState.Selected : DrawItemState.Default);
                OwnerEdit.Properties.DoRaiseDrawItem(OwnerEdit, args);
                if (!args.Handled)
                {
                    e.DrawBackground();
                    TextRenderer.DrawText(e.Graphics, _listBox.GetItemText(_listBox.Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }

        /// <summary>The list; its non-public ViewInfo gives the highlight colour to owner drawing.</summary>
        internal class PopupListBox : ListBox
        {
            private readonly BaseListBoxViewInfo _viewInfo;

            public PopupListBox(PopupListBoxForm form)
            {
                _viewInfo = new BaseListBoxViewInfo(form.OwnerEdit.Properties);
            }

            private BaseListBoxViewInfo ViewInfo
            {
                get { return _viewInfo; }
            }
        }
    }

    public class PopupLookUpEditFormViewInfo : PopupBaseFormViewInfo
    {
        private readonly ArrayList _headers = new ArrayList();

        public PopupLookUpEditFormViewInfo()
        {
            SortHeaderIndex = -1;
            AutoSearchHeaderIndex = -1;
        }

        /// <summary>Index (among the visible columns) of the column the rows are sorted by, or -1.</summary>
        public int SortHeaderIndex { get; set; }

        public int AutoSearchHeaderIndex { get; set; }

        /// <summary>One HeaderObjectInfoArgs per visible column; a sorted header holds a SortedShapeObjectPainter element.</summary>
        public ArrayList Headers
        {
            get { return _headers; }
        }
    }

    /// <summary>The list of a LookUpEdit: a details ListView with the visible Properties.Columns; a header click sorts.</summary>
    public class PopupLookUpEditForm : PopupBaseForm
    {
        private readonly ListView _list;
        private readonly List<LookUpColumnInfo> _visibleColumns = new List<LookUpColumnInfo>();

        public PopupLookUpEditForm(LookUpEdit ownerEdit) : base(ownerEdit)
        {
            _list = new ListView();
            _list.View = System.Windows.Forms.View.Details;
            _list.FullRowSelect = true;
            _list.MultiSelect = false;
            _list.HideSelection = false;
            _list.BorderStyle = BorderStyle.None;
            _list.ColumnClick += delegate(object sender, ColumnClickEventArgs e)
            {
                OnClickHeader(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0), e.Column);
            };
            _list.MouseClick += delegate(object sender, MouseEventArgs e)
            {
                ListViewItem item = _list.GetItemAt(e.X, e.Y);
                if (item != null)
                {
                    SelectedIndex = item.Index;
                    OwnerEdit.ClosePopup();
                }
            };
            _list.KeyDown += delegate(object sender, KeyEventArgs e) { ProcessKeyDown(e); };
            Controls.Add(_list);
        }

        public new LookUpEdit OwnerEdit
        {
            get { return (LookUpEdit)base.OwnerEdit; }
        }

        public new PopupLookUpEditFormViewInfo ViewInfo
        {
            get { return (PopupLookUpEditFormViewInfo)base.ViewInfo; }
        }

        protected override PopupBaseFormViewInfo CreateViewInfo()
        {
            return new PopupLookUpEditFormViewInfo();
        }

        protected override Control Content
        {
            get { return _list; }
        }

        protected override bool ShowFooter
        {
            get { return OwnerEdit.Properties.ShowFooter; }
        }

        /// <summary>The selected row (in the shown order), or -1.</summary>
        public int SelectedIndex
        {
            get { return _list.SelectedIndices.Count > 0 ? _list.SelectedIndices[0] : -1; }
            set { SelectItem(value); }
        }

        public override void SelectItem(int index)
        {
            _list.SelectedIndices.Clear();
            if (index >= 0 && index < _list.Items.Count)
            {
                _list.Items[index].Selected = true;
                _list.Items[index].Focused = true;
                MakeItemVisible(index);
                ResultValue = OwnerEdit.Properties.GetKeyValue(index);
            }
        }

        public void MakeItemVisible(int index)
        {
            if (index >= 0 && index < _list.Items.Count)
            {
                _list.EnsureVisible(index);
            }
        }

        protected override Size CalcFormSize()
        {
            Size size = base.CalcFormSize();
            int rowHeight = _list.Items.Count > 0 ? _list.GetItemRect(0).Height : Font.Height + 4;
            int rows = Math.Max(1, Math.Min(OwnerEdit.Properties.DropDownRows, _list.Items.Count));
            int height = rows * rowHeight + (OwnerEdit.Properties.ShowHeader ? rowHeight + 6 : 4) + (ShowFooter ? 22 : 2);
            int columnsWidth = 4;
            foreach (LookUpColumnInfo column in _visibleColumns)
            {
                columnsWidth += column.Width > 0 ? column.Width : 80;
            }
            return new Size(Math.Max(size.Width, columnsWidth), height);
        }

        /// <summary>Computes the headers: caption, and the sort glyph element on the sorted column.</summary>
        protected virtual void UpdateViewInfo(Graphics g)
        {
            ViewInfo.Headers.Clear();
            for (int i = 0; i < _visibleColumns.Count; i++)
            {
                HeaderObjectInfoArgs header = new HeaderObjectInfoArgs();
                header.Caption = _visibleColumns[i].Caption;
                if (i == ViewInfo.SortHeaderIndex)
                {
                    header.InnerElements.Add(new DrawElementInfo(new SortedShapeObjectPainter(), new ObjectInfoArgs()));
                }
                ViewInfo.Headers.Add(header);
            }
        }

        /// <summary>A header click sorts by that column (a second click reverses the order).</summary>
        protected virtual void OnClickHeader(MouseEventArgs e, int headerIndex)
        {
            if (headerIndex < 0 || headerIndex >= _visibleColumns.Count)
            {
                return;
            }
            LookUpColumnInfo column = _visibleColumns[headerIndex];
            object selected = SelectedIndex >= 0 ? OwnerEdit.Properties.GetKeyValue(SelectedIndex) : null;
            if (ViewInfo.SortHeaderIndex == headerIndex)
            {
                column.SortOrder = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            }
            else if (column.SortOrder == ColumnSortOrder.None)
            {
                column.SortOrder = ColumnSortOrder.Ascending;
            }
            ViewInfo.SortHeaderIndex = headerIndex;
            OwnerEdit.Properties.SortColumnIndex = OwnerEdit.Properties.Columns.IndexOf(column);
            OwnerEdit.Properties.DataAdapter.SortByColumn(column);
            RefreshContent();
            SelectItem(OwnerEdit.Properties.GetIndexByKeyValue(selected));
        }

        protected override void RefreshContent()
        {
            if (IsUpdateLocked)
            {
                return;
            }
            RepositoryItemLookUpEdit properties = OwnerEdit.Properties;
            _visibleColumns.Clear();
            foreach (LookUpColumnInfo column in properties.Columns)
            {
                if (column.Visible)
                {
                    _visibleColumns.Add(column);
                }
            }
            if (_visibleColumns.Count == 0)
            {
                _visibleColumns.Add(new LookUpColumnInfo(properties.DisplayMember, properties.DisplayMember));
            }
            int sortColumn = properties.SortColumnIndex >= 0 && properties.SortColumnIndex < properties.Columns.Count ? _visibleColumns.IndexOf(properties.Columns[properties.SortColumnIndex]) : -1;
            ViewInfo.SortHeaderIndex = sortColumn;
            if (sortColumn >= 0 && _visibleColumns[sortColumn].SortOrder != ColumnSortOrder.None)
            {
                properties.DataAdapter.SortByColumn(_visibleColumns[sortColumn]);
            }
            using (Graphics g = CreateGraphics())
            {
                UpdateViewInfo(g);
            }
            _list.BeginUpdate();
            _list.Columns.Clear();
            _list.Items.Clear();
            _list.HeaderStyle = properties.ShowHeader ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.None;
            for (int i = 0; i < _visibleColumns.Count; i++)
            {
                LookUpColumnInfo column = _visibleColumns[i];
                HeaderObjectInfoArgs header = (HeaderObjectInfoArgs)ViewInfo.Headers[i];
                string caption = header.Caption;
                foreach (DrawElementInfo element in header.InnerElements)
                {
                    if (element.ElementPainter is SortedShapeObjectPainter)
                    {
                        caption += column.SortOrder == ColumnSortOrder.Descending ? " \u25BC" : " \u25B2";
                    }
                }
                _list.Columns.Add(caption, column.Width > 0 ? column.Width : (_visibleColumns.Count == 1 ? -2 : 80), ToAlignment(column.Alignment));
            }
            int count = properties.DataAdapter.ItemCount;
            for (int row = 0; row < count; row++)
            {
                ListViewItem item = new ListViewItem(properties.DataAdapter.GetCellString(_visibleColumns[0], row));
                for (int i = 1; i < _visibleColumns.Count; i++)
                {
                    item.SubItems.Add(properties.DataAdapter.GetCellString(_visibleColumns[i], row));
                }
                _list.Items.Add(item);
            }
            _list.EndUpdate();
            SelectItem(OwnerEdit.ItemIndex);
        }

        private static HorizontalAlignment ToAlignment(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Center ? HorizontalAlignment.Center : alignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }

        public override void ProcessKeyDown(KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }
            int index = SelectedIndex;
            switch (e.KeyCode)
            {
                case Keys.Down: index++; break;
                case Keys.Up: index--; break;
                case Keys.PageDown: index += OwnerEdit.Properties.DropDownRows; break;
                case Keys.PageUp: index -= OwnerEdit.Properties.DropDownRows; break;
                default: return;
            }
            SelectItem(Math.Max(0, Math.Min(_list.Items.Count - 1, index)));
            e.Handled = true;
        }
    }

    /// <summary>The drop-down of a GridLookUpEdit: a GridControl showing Properties.View over Properties.DataSource.</summary>
    public class PopupGridLookUpEditForm : PopupBaseForm
    {
        private readonly GridControl _grid;

        public PopupGridLookUpEditForm(GridLookUpEdit ownerEdit) : base(ownerEdit)
        {
            _grid = new GridControl();
            Controls.Add(_grid);
            GridView view = ownerEdit.Properties.View;
            _grid.MainView = view;
            view.DoubleClick += delegate
            {
                if (view.IsDataRow(view.FocusedRowHandle))
                {
                    TakeFocusedRow();
                    OwnerEdit.ClosePopup();
                }
            };
            view.FocusedRowChanged += delegate { TakeFocusedRow(); };
        }

        public new GridLookUpEdit OwnerEdit
        {
            get { return (GridLookUpEdit)base.OwnerEdit; }
        }

        public GridControl Grid
        {
            get { return _grid; }
        }

        public GridView View
        {
            get { return OwnerEdit.Properties.View; }
        }

        protected override Control Content
        {
            get { return _grid; }
        }

        protected override Size CalcFormSize()
        {
            Size size = base.CalcFormSize();
            return new Size(size.Width, 250);
        }

        private void TakeFocusedRow()
        {
            int handle = View.FocusedRowHandle;
            if (View.IsDataRow(handle))
            {
                ResultValue = View.GetRowCellValue(handle, OwnerEdit.Properties.ValueMember);
            }
        }

        protected override void RefreshContent()
        {
            if (_grid.DataSource != OwnerEdit.Properties.DataSource)
            {
                _grid.DataSource = OwnerEdit.Properties.DataSource;
            }
            else
            {
                _grid.RefreshDataSource();
            }
        }

        public override void SelectItem(int index)
        {
            View.FocusedRowHandle = index;
        }

        /// <summary>Filters the rows to those whose display member starts with the editor's AutoSearchText and focuses the
        /// editor's value if it is listed, else the first row; the focused row is the result.</summary>
        public void UpdateDisplayFilter()
        {
            string text = OwnerEdit.AutoSearchText;
            string field = OwnerEdit.Properties.DisplayMember;
            View.ActiveFilterCriteria = text.Length == 0 || field.Length == 0 ? null : new BinaryOperator(field, text + "%", BinaryOperatorType.Like);
            int handle = View.GetRowHandle(OwnerEdit.Properties.GetIndexByKeyValue(OwnerEdit.EditValue));
            View.FocusedRowHandle = View.IsDataRow(handle) ? handle : View.GetVisibleRowHandle(0);
            TakeFocusedRow();
        }

        public override void ShowPopupForm()
        {
            base.ShowPopupForm();
            UpdateDisplayFilter();
        }

        public override void ProcessKeyDown(KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                int handle = View.FocusedRowHandle;
                int count = View.RowCount;
                if (count > 0)
                {
                    handle = handle < 0 ? 0 : Math.Max(0, Math.Min(count - 1, handle + (e.KeyCode == Keys.Down ? 1 : -1)));
                    View.FocusedRowHandle = handle;
                }
                e.Handled = true;
            }
        }
    }

    /// <summary>The drop-down of a DateEdit: a month calendar; picking a date closes it.</summary>
    public class PopupDateEditForm : PopupBaseForm
    {
        private readonly MonthCalendar _calendar;

        public PopupDateEditForm(DateEdit ownerEdit) : base(ownerEdit)
        {
            // The popup here is a plain WinForms MonthCalendar with no footer, so it has no Today
            // or Clear buttons, unlike DevExpress's DateEdit drop-down, which shows them under
            // Properties.ShowToday and ShowClear.
            _calendar = new MonthCalendar();
            _calendar.MaxSelectionCount = 1;
            _calendar.DateSelected += delegate(object sender, DateRangeEventArgs e)
            {
                ResultValue = OwnerEdit.EditValue is DateTime ? e.Start.Date + ((DateTime)OwnerEdit.EditValue).TimeOfDay : e.Start.Date;
                OwnerEdit.ClosePopup();
            };
            Controls.Add(_calendar);
        }

        public new DateEdit OwnerEdit
        {
            get { return (DateEdit)base.OwnerEdit; }
        }

        protected override Control Content
        {
            get { return _calendar; }
        }

        protected override bool ShowFooter
        {
            get { return false; }
        }

        protected override Size CalcFormSize()
        {
            return new Size(_calendar.Width + 2, _calendar.Height + 2);
        }

        protected override void RefreshContent()
        {
            RepositoryItemDateEdit properties = OwnerEdit.Properties;
            _calendar.MinDate = properties.MinValue < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : properties.MinValue;
            _calendar.MaxDate = properties.MaxValue > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : properties.MaxValue;
            DateTime date = OwnerEdit.EditValue is DateTime ? (DateTime)OwnerEdit.EditValue : DateTime.Today;
            if (date >= _calendar.MinDate && date <= _calendar.MaxDate)
            {
                _calendar.SetDate(date);
            }
        }
    }
}
