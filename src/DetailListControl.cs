using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.Localization;


namespace BrariVan.Application.Framework.WinForms
{
    public class DetailListControl : BrariVanPanel, IReadOnlyCapable
    {
        private const string HeaderSuffix = "Header";
        private const string ActionColumnName = "Action";

        private const int MaxCharsToShow = 10000;
        private const string SummaryFieldName = "Summary";
        private const string NoteTruncationSuffix = "...";
        private const string NewLine = "\r\n";
        //----------------------------------------------------
        #region Fields
        private Color _summaryBackColor = Color.FromArgb(174, 202, 240);
        private Color _infoFieldHeaderBackColor = Color.FromArgb(214, 228, 248);
        private Color _infoFieldValueBackColor = Color.White;
        private Color _buttonBackColor = SystemColors.Control;
        private Color _summaryForeColor = Color.Black;
        private Color _infoFieldHeaderForeColor = Color.Black;
        private Color _infoFieldValueForeColor = Color.Black;
        private Color _buttonForeColor = SystemColors.ControlText;

        private DetailFieldCollection _summaryFields = new DetailFieldCollection();
        private DetailFieldCollection _infoFields = new DetailFieldCollection();
        private DetailFieldCollection _descriptionFields = new DetailFieldCollection();
        private int _infoFieldColumnsPerRow = 3;
        private bool _showInfoFieldHeaders = true;
        private bool _showDescriptionFieldHeaders = true;
        private bool _showDescriptionInDetail = true;
        private bool _showInfoSpacer = true;
        private int _maxButtons = 3;
        private Font _infoFieldHeaderFont = new Font("Tahoma", 7.5F);
        private Font _infoFieldValueFont = new Font("Tahoma", 8.25F);
        private Font _summaryFont = new Font("Tahoma", 8.25F);
        private ColumnSortOrder _sortOrder = ColumnSortOrder.Descending;
        private string _sortedBy = "";
        private string _headerSeparator = ":";
        private string _searchString = "";
        private int _foundInRow = Int32.MinValue;
        private int _lastSearchedRow = Int32.MinValue;
        private int _rowIndex = 1;
        private ToolStripMenuItem _defaultAction;
        private ContextMenuStrip _actions;
        private ActionDisplayMode _actionMode = ActionDisplayMode.OneButton;
        private bool _alwaysShowActionDropDown = false;

        private bool _found = false;
        private GridColumn _foundInColumn = null;
        private GridColumn _lastSearchedColumn = null;
        private string[] HyperPrefixes = new string[]
            {"www.","http://","file://","ftp://","mailto:","e-mail:","https://","gopher://","nntp://","prospero://","telnet://","news://","wais://"};

        private char[] SpaceCharacters = new char[] {' ','\n','\t','\r'};

        private bool _expandingAll = false;

        #endregion
        //----------------------------------------------------
        #region Constructor and Destructor
        public DetailListControl()
        {
            InitializeComponent();

            innerBandedGridView.DetailHeight = int.MaxValue;
            detailView.DetailHeight = int.MaxValue;
            detailView.OptionsView.RowAutoHeight = true;
            detailView.CalcRowHeight += new RowHeightEventHandler(detailView_CalcRowHeight);
            this.detailView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(detailView_CustomColumnDisplayText);
            _detailItems = new DetailRowInfo();
            this.ResetSearch();
            
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            this.detailView.CalcRowHeight -= new RowHeightEventHandler(detailView_CalcRowHeight);
            this.detailView.CustomColumnDisplayText -= new CustomColumnDisplayTextEventHandler(detailView_CustomColumnDisplayText);
        }

        private void detailView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName.Equals(SummaryFieldName, StringComparison.InvariantCultureIgnoreCase))
            {
                string note = e.DisplayText;
                if (note.Length > MaxCharsToShow)
                {
                    e.DisplayText = note.Remove(MaxCharsToShow - NoteTruncationSuffix.Length) + NoteTruncationSuffix;
                }
            }
        }

        private void detailView_CalcRowHeight(object sender, RowHeightEventArgs e)
        {
            DetailListGridView view = sender as DetailListGridView;
            DetailListGridViewInfo info = this.GetViewInfo(view) as DetailListGridViewInfo;
            string note = (string)view.GetRowCellValue(e.RowHandle, DetailListControl.SummaryFieldName);
            if (note.Length > MaxCharsToShow)
            {
                note = note.Remove(MaxCharsToShow);
            }
           
            int height = info.CalcTextHeight(note, this.InfoFieldValueFont);
            if (e.RowHeight < height)
            {
                e.RowHeight = height;
            }
        }
        #endregion
        //----------------------------------------------------
        #region Public Methods/Properties/Events
        /// <summary>
        /// Sets up the columns of the control to be displayed as per the current FieldCollections.
        /// </summary>
        public void BuildView()
        {
            this.innerBandedGridView.Columns.Clear();
            this.innerBandedGridView.PreviewFieldName = "";
            this.innerBandedGridView.OptionsView.ShowPreview = false;
            this.arrangeByMenuStrip.Items.Clear();
            BuildColumns();
            
        }

        /// <summary>
        /// Updates the row that is currently active. If the row is expanded, then the entire grid is refreshed to ensure
        /// propper size calculations.
        /// </summary>
        public void RefreshActiveRow()
        {
            if (this.innerBandedGridView.FocusedRowHandle != int.MinValue)
            {
                int rowHandle = this.innerBandedGridView.FocusedRowHandle;
                bool rowExpanded = this.innerBandedGridView.GetMasterRowExpanded(rowHandle);
                if (rowExpanded)
                {
                    this.SetDataSource(this.innerGridControl.DataSource);
                }

                object item = this.innerBandedGridView.GetRow(rowHandle);
                this.MakeItemVisible(item);
            }
        }

        /// <summary>
        /// Sets the data to be shown in the list. This must be a DataView, DataSet, or IList (such as a collection)
        /// </summary>
        /// <param name="datasource"></param>
        public void SetDataSource(object datasource)
        {
            this.SuspendLayout();
            try
            {
                this.innerGridControl.DataSource = null;
                this.innerBandedGridView.RefreshData();
                this.innerGridControl.DataSource = datasource;
                SyncronizeHeaderValuePairs();
                if (String.IsNullOrEmpty(_sortedBy) == false)
                {
                    SortList(_sortedBy);
                }

                if (this.ShowDescriptionInDetail == false)
                {
                    DoExpandAllRows(false);
                    DoExpandAllRows(true);
                }
                CalcGridControlHeight();
            }
            finally
            {
                this.ResumeLayout(true);
            }
        }

        public void RefreshList()
        {
            CalcGridControlHeight();
        }

        /// <summary>
        /// Causes all rows to be expanded so that their contents are visible
        /// </summary>
        public void ExpandAllRows()
        {
            if (ShowDescriptionInDetail)
            {
                DoExpandAllRows(true);
            }
        }

        /// <summary>
        /// Causes all rows to be collapsed
        /// </summary>
        public void CollapseAllRows()
        {
            if (this.ShowDescriptionInDetail)
            {
                DoExpandAllRows(false);
            }
        }

        private void DoExpandAllRows(bool expanding)
        {
            innerBandedGridView.BeginUpdate();
            _expandingAll = true;
            try
            {
                int dataRowCount = this.innerBandedGridView.DataRowCount;
                for (int currentRow = 0; currentRow < dataRowCount; currentRow++)
                {
                    this.innerBandedGridView.SetMasterRowExpanded(currentRow, expanding);
                }
            }
            finally
            {
                innerBandedGridView.EndUpdate();
                _expandingAll = false;
            }
        }
        #endregion 

        #region Appearance Properties
        [Category("View Appearance")]
        [DefaultValue(typeof(Color), "Control")]
        public Color ButtonBackColor
        {
            get { return _buttonBackColor; }
            set { _buttonBackColor = value; }
        }

        /// <summary>
        /// Gets or sets the back color used to draw the pseudo heade columns of the Info Field section.
        /// </summary>
        [DefaultValue(typeof(Color), "214, 228, 248")]
        [Category("View Appearance")]
        public Color InfoFieldHeaderBackColor
        {
            get { return _infoFieldHeaderBackColor; }
            set { _infoFieldHeaderBackColor = value; }
        }

        /// <summary>
        /// Gets or sets the back color of the Info Field value, as well as the description field detail section when expanded.
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        [Category("View Appearance")]
        public Color InfoFieldValueBackColor
        {
            get { return _infoFieldValueBackColor; }
            set { _infoFieldValueBackColor = value; }
        }

        /// <summary>
        /// Sets or gets the back color used to draw the Summary column.
        /// </summary>
        [Category("View Appearance")]
        [DefaultValue(typeof(Color), "174, 202, 240")]
        public Color SummaryBackColor
        {
            get { return _summaryBackColor; }
            set { _summaryBackColor = value; }
        }

        [DefaultValue(typeof(Color), "ControlText")]
        [Category("View Appearance")]
        public Color ButtonForeColor
        {
            get { return _buttonForeColor; }
            set { _buttonForeColor = value; }
        }

        /// <summary>
        /// Gets or sets the fore color used to draw the pseudo heade columns of the Info Field section.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        [Category("View Appearance")]
        public Color InfoFieldHeaderForeColor
        {
            get { return _infoFieldHeaderForeColor; }
            set { _infoFieldHeaderForeColor = value; }
        }

        /// <summary>
        /// Gets or sets the fore color of the Info Field value, as well as the description field detail section when expanded.
        /// </summary>
        [Category("View Appearance")]
        [DefaultValue(typeof(Color), "Black")]
        public Color InfoFieldValueForeColor
        {
            get { return _infoFieldValueForeColor; }
            set { _infoFieldValueForeColor = value; }
        }

        /// <summary>
        /// Sets or gets the fore color used to draw the Summary column.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        [Category("View Appearance")]
        public Color SummaryForeColor
        {
            get { return _summaryForeColor; }
            set { _summaryForeColor = value; }
        }

        /// <summary>
        /// Gets or sets the font used to draw the pseudo heade columns of the Info Field section.
        /// </summary>
        [Category("View Appearance")]
        [DefaultValue(typeof(Font), "Tahoma, 7.5pt")]
        public Font InfoFieldHeaderFont
        {
            get { return _infoFieldHeaderFont; }
            set { _infoFieldHeaderFont = value; }
        }

        /// <summary>
        /// Gets or sets the font of the Info Field value, as well as the description field detail section when expanded.
        /// </summary>
        [Category("View Appearance")]
        [DefaultValue(typeof(Font), "Tahoma, 8.25pt")]
        public Font InfoFieldValueFont
        {
            get { return _infoFieldValueFont; }
            set { _infoFieldValueFont = value; }
        }

        /// <summary>
        /// gets or sets the font used to draw the Summary column.
        /// </summary>
        [Category("View Appearance")]
        [DefaultValue(typeof(Font), "Tahoma, 8.25pt")]
        public Font SummaryFont
        {
            get { return _summaryFont; }
            set { _summaryFont = value; }
        }

        /// <summary>
        /// Gets or sets the delimiter used between pseudo header columns and info fields.
        /// </summary>
        [Category("View Appearance")]
        [DefaultValue(":")]
        public string HeaderSeparator
        {
            get { return _headerSeparator; }
            set { _headerSeparator = value; }
        }
        #endregion
        //----------------------------------------------------
        #region Data Field Collection Properties
        /// <summary>
        /// Gets the collection of Description fields whose details are to be hsown in the Detail grid view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("View")]
        public DetailFieldCollection DescriptionFields
        {
            get { return _descriptionFields; }
            set { _descriptionFields = value; }
        }

        /// <summary>
        /// Gets a collection of fields to shown in the informaiton field columns at the top of the control.
        /// </summary>
        [Category("View")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DetailFieldCollection InfoFields
        {
            get { return _infoFields; }
            set { _infoFields = value; }
        }

        /// <summary>
        /// Gets a collection of fields to be shown in the detail summary portion of the control.
        /// </summary>
        [Category("View")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DetailFieldCollection SummaryFields
        {
            get { return _summaryFields; }
            set { _summaryFields = value; }
        }
        #endregion
        //----------------------------------------------------
        #region Display Settings
        /// <summary>
        /// Gets or sets the sort order of the list.  Note: None is ignored
        /// </summary>
        [DefaultValue(ColumnSortOrder.Descending)]
        [Description("Gets or Sets the sort order of the list.  Note: None is ignored")]
        [Category("View")]
        public ColumnSortOrder SortOrder
        {
            get
            {
                return this._sortOrder;
            }
            set
            {
                if (value != ColumnSortOrder.None)
                {
                    this._sortOrder = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the FieldName to Sort the list by when opened
        /// </summary>
        [Category("View")]
        [DefaultValue("")]
        [Description("Gets or Sets the FieldName to Sort the list by when opened")]
        public string SortedBy
        {
            get
            {
                return this._sortedBy;
            }
            set
            {
                this._sortedBy = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the Pseudo header columns of the info fields are displayed />
        /// </summary>
        [DefaultValue(true)]
        [Description("Gets or sets whether the Pseudo header columns of the info fields are displayed")]
        [Category("View")]
        public bool ShowInfoFieldHeaders
        {
            get
            {
                return this._showInfoFieldHeaders;
            }
            set
            {
                this._showInfoFieldHeaders = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the description field Pseudo header columns are shown when view in the Detail area
        /// </summary>
        [DefaultValue(true)]
        [Category("View")]
        [Description("Gets or sets whether the description field Pseudo header columns are shown when view in the Detail area")]
        public bool ShowDescriptionFieldHeaders
        {
            get
            {
                return this._showDescriptionFieldHeaders;
            }
            set
            {
                this._showDescriptionFieldHeaders = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of columns show per row in the info fields section
        /// </summary>
        [DefaultValue(3)]
        [Category("View")]
        [Description("Gets or sets the number of columns show per row in the info fields section")]
        public int InfoFieldColumnsPerRow
        {
            get
            {
                return this._infoFieldColumnsPerRow;
            }
            set
            {
                this._infoFieldColumnsPerRow = value;
            }
        }

        /// <summary>
        /// Gets or sets whether description fields are shown in a Master-Detail view.  If false, the first description field is show in the preview
        /// </summary>
        [Category("View")]
        [DefaultValue(true)]
        [Description("Gets or sets whether description fields are shown in a Master-Detail view.  If false, the first description field is show in the preview")]
        public bool ShowDescriptionInDetail
        {
            get
            {
                return this._showDescriptionInDetail;
            }
            set
            {
                this._showDescriptionInDetail = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the sort buttons at the top of the control are visible
        /// </summary>
        [DefaultValue(true)]
        [Category("View")]
        [Description("Gets or sets whether the sort buttons at the top of the control are visible")]
        public bool ShowSortHeader
        {
            get
            {
                return buttonLayoutPanel.Visible;
            }
            set
            {
                buttonLayoutPanel.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the spacer should be shown to the left of the info columns
        /// </summary>
        [DefaultValue(true)]
        [Category("View")]
        [Description("Gets or sets whether the spacer should be shown to the left of the info columns")]
        public bool ShowInfoSpacer
        {
            get
            {
                return this._showInfoSpacer;
            }
            set
            {
                this._showInfoSpacer = value;
            }
        }
        #endregion
        //----------------------------------------------------
        #region Actions

        /// <summary>
        /// Gets or sets the actions available for each entry in the list
        /// </summary>
        [Category("Behavior")]
        [Description("Gets or sets the actions available for each entry in the list")]
        public ContextMenuStrip Actions
        {
            get
            {
                return this._actions;
            }
            set
            {
                this._actions = value;
            }
        }

        /// <summary>
        /// Gets or sets which action will be shown in button visible on the summary row.
        /// </summary>
        [Category("Behavior")]
        [Description("Gets or sets which action will be shown in button visible on the summary row.")]
        public ToolStripMenuItem DefaultAction
        {
            get { return _defaultAction; }
            set { _defaultAction = value; }
        }

        /// <summary>
        /// Gets or sets whether the only the default action shows as caption button, or if multiple buttons show with glyphs
        /// </summary>
        [Category("Behavior")]
        [Description("Gets or sets whether the only the default action shows as caption button, or if multiple buttons show with glyphs")]
        [DefaultValue(ActionDisplayMode.OneButton)]
        public ActionDisplayMode ActionMode
        {
            get { return _actionMode; }
            set { _actionMode = value; }
        }

        /// <summary>
        /// Get or sets the maximum number of buttons to show in multi action mode.
        /// </summary>
        [Category("Behavior")]
        [Description("Get or sets the maximum number of buttons to show in multi action mode.")]
        [DefaultValue(3)]
        public int MaxButtons
        {
            get { return _maxButtons; }
            set { _maxButtons = value; }
        }

        /// <summary>
        /// Get or sets whether the combo box button will be shown regardless of the number of actions it contains.
        /// </summary>
        [Category("Behavior")]
        [Description("Get or sets whether the combo box button will be shown regardless of the number of actions it contains.")]
        [DefaultValue(false)]
        public bool AlwaysShowActionDropDown
        {
            get { return _alwaysShowActionDropDown; }
            set { _alwaysShowActionDropDown = value; }
        }
        #endregion
        //----------------------------------------------------
        #region Event Handlers
        #region Master-Detail Relation Event Handlers
        private void innerGridViewMasterRowGetRelationCount(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventArgs e)
        {
            e.RelationCount = 1;
        }

        private void innerGridViewMasterRowEmpty(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowEmptyEventArgs e)
        {
            e.IsEmpty = this.IsRelationEmpty(e.RowHandle, e.RelationIndex);
        }

        private bool IsRelationEmpty(int rowHandle, int relationIndex)
        {
            return rowHandle == int.MinValue;
        }

        private void innerGridViewMasterRowGetChildList(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventArgs e)
        {
            if (this.IsRelationEmpty(e.RowHandle, e.RelationIndex))
            {
                return;
            }

            e.ChildList = new ArrayList();
            object row = innerBandedGridView.GetRow(e.RowHandle);
            foreach (DetailField field in this.DescriptionFields)
            {
                if (this.ShowDescriptionFieldHeaders)
                {
                    e.ChildList.Add(new SummaryObject(field.Caption));
                }
                string value = this.GetPropertyValue(row, field.FieldName);
                e.ChildList.Add(new SummaryObject(value));
            }
        }

        private string GetPropertyValue(object currentTarget, string propertyName)
        {
            if (currentTarget == null || String.IsNullOrEmpty(propertyName))
            {
                return "";
            }
            string sign = ".";
            string subPropertyName = null;
            int signIndex = propertyName.IndexOf(sign);
            if (signIndex != -1)
            {
                subPropertyName = propertyName.Substring(signIndex + 1);
                propertyName = propertyName.Substring(0, signIndex);
            }
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(currentTarget);
            PropertyDescriptor pd = properties.Find(propertyName, true);
            if (pd == null)
            {
                return "";
            }
            currentTarget = pd.GetValue(currentTarget);

            if (currentTarget == null)
            {
                return "";
            }

            if (subPropertyName == null)
            {
                return currentTarget.ToString();
            }
            return GetPropertyValue(currentTarget, subPropertyName);

        }
        private void innerGridViewMasterRowGetRelationName(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventArgs e)
        {
            if (this.IsRelationEmpty(e.RowHandle, e.RelationIndex))
            {
                e.RelationName = "";
                return;
            }
            e.RelationName = this.innerGridControl.LevelTree.Nodes[0].RelationName;
        }
        #endregion
        //----------------------------------------------------
        #region Button Event Handlers
        private void SetSortButtonText()
        {
            Type sortType = typeof(string);
            string columnCaption = "";
            if (this.innerBandedGridView.SortedColumns.Count > 0)
            {
                sortType = this.innerBandedGridView.SortedColumns[0].ColumnType;
                columnCaption = this.innerBandedGridView.SortedColumns[0].Caption;
            }
            ILocalizer localizer = Localization.GetDefaultLocalizer();
            string arrangeText = localizer.GetLabelLocalized(1662);
            this.arrangeByButton.Text = string.Format(arrangeText, columnCaption);
            string sortOrder = "";
            if (sortType.Equals(typeof(DateTime)) || sortType.Equals(typeof(DateTime?)))
            {
                if (this._sortOrder == ColumnSortOrder.Ascending)
                {
                    sortOrder = localizer.GetLabelLocalized(1664);
                }
                else
                {
                    sortOrder = localizer.GetLabelLocalized(1663);
                }
            }
            else if (sortType.Equals(typeof(string)))
            {
                if (this._sortOrder == ColumnSortOrder.Ascending)
                {
                    sortOrder = localizer.GetLabelLocalized(1665);
                }
                else
                {
                    sortOrder = localizer.GetLabelLocalized(1666);
                }
            }
            else
            {
                if (this._sortOrder == ColumnSortOrder.Ascending)
                {
                    sortOrder = localizer.GetLabelLocalized(1667);
                }
                else
                {
                    sortOrder = localizer.GetLabelLocalized(1668);
                }
            }
            this.sortOrderButton.Text = sortOrder;
        }
        #endregion
        //----------------------------------------------------
        #endregion
        //----------------------------------------------------
        #region Building Grid View Columns
        private void BuildColumns()
        {
            SetUpAppearance();
            SetMetaData();
            AddSummaryFields();
            this.AddActionColumn();
            AddInfoFields();
            AddDescriptionFields();
        }

        private void AddDescriptionFields()
        {
            BandedGridColumn column;
            foreach (DetailField field in DescriptionFields)
            {
                column = innerBandedGridView.Columns.AddField(field.FieldName);
                column.Visible = false;
            }
        }

        private void AddSummaryFields()
        {
            BandedGridColumn column;
            foreach (DetailField field in SummaryFields)
            {
                column = innerBandedGridView.Columns.AddField(field.FieldName);
                column.Caption = field.Caption;
                column.RowIndex = 0;
                column.Visible = true;
                column.OwnerBand = this.innerBandedGridView.Bands[0];
                column.AppearanceCell.BackColor = SummaryBackColor;
                column.AppearanceCell.Font = SummaryFont;
                column.AppearanceCell.ForeColor = SummaryForeColor;
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.ReadOnly = true;
                this.AddArrangeByMenuItem(column);
            }
        }

        private void AddActionColumn()
        {
            if (this.Actions != null && this.Actions.Items.Count > 0)
            {
                BandedGridColumn column = innerBandedGridView.Columns.AddField(ActionColumnName);
                column.RowIndex = 0;
                column.Visible = true;
                column.OwnerBand = this.innerBandedGridView.Bands[0];
                column.View.OptionsView.ColumnAutoWidth = false;
                column.ColumnEdit = this.actionCellEditor;
                if (this.actionCellEditor.Buttons.Count > 2)
                {
                    for (int i = this.actionCellEditor.Buttons.Count - 2; i > 0; i--)
                    {
                        this.actionCellEditor.Buttons.RemoveAt(i);
                    }
                }
                if (this.ActionMode == ActionDisplayMode.MultiButton)
                {
                    int visibleButtons = Actions.Items.Count > MaxButtons ? MaxButtons : Actions.Items.Count;
                    if (this.AlwaysShowActionDropDown == false)
                    {
                        this.actionCellEditor.Buttons[1].Visible = Actions.Items.Count > MaxButtons;
                    }

                    for (int i = 0; i < visibleButtons - 1; i++)
                    {
                        EditorButton button = new EditorButton();
                        button.Kind = ButtonPredefines.Glyph;
                        this.actionCellEditor.Buttons.Insert(i + 1, button);
                    }

                    for (int i = 0; i < visibleButtons; i++)
                    {
                        EditorButton button = this.actionCellEditor.Buttons[i];
                        button.Image = Actions.Items[i].Image;
                        button.ImageAlignment = HorzAlignment.Center;
                        button.Tag = Actions.Items[i];
                        button.ToolTip = Actions.Items[i].ToolTipText;
                        button.Appearance.BackColor = this.SummaryBackColor;
                        button.Enabled = !this._readOnly;
                    }
                }
                else
                {
                    if (DefaultAction != null)
                    {
                        this.actionCellEditor.Buttons[0].Caption = DefaultAction.Text;
                        this.actionCellEditor.Buttons[0].Tag = DefaultAction;
                    }
                    if (this.AlwaysShowActionDropDown == false)
                    {
                        this.actionCellEditor.Buttons[1].Visible = Actions.Items.Count > 1;
                 
                    }
                }

                column.Width = this.actionCellEditor.Buttons.VisibleCount * 30;
                column.OptionsColumn.FixedWidth = true;
                column.View.OptionsView.ColumnAutoWidth = true;
                actionCellEditor.ButtonClick -= actionCellEditor_ButtonClick;
                actionCellEditor.ButtonClick += actionCellEditor_ButtonClick;
            }

        }

        private void AddInfoFields()
        {
            _rowIndex = 1;
            int offset = 0;
            if (this.InfoFields.Count > 0)
            {
                int rowsRemaining = this.InfoFields.Count;
                while (rowsRemaining > 0)
                {
                    rowsRemaining = AddInfoRow(_rowIndex, offset);
                    _rowIndex += this.RowIndexIncrement;
                    offset += _infoFieldColumnsPerRow;
                }

                foreach (BandedGridColumn column in this.innerBandedGridView.Columns)
                {
                    if (column.Tag != null)
                    {
                        column.Width = 20;
                    }
                }
            }
        }

        private void BestFitSummaryFields()
        {
            BandedGridColumn column;
            foreach (DetailField field in SummaryFields)
            {
                column = this.innerBandedGridView.Columns.ColumnByFieldName(field.FieldName);
                if (column != null)
                {
                    column.BestFit();
                }
            }
        }

        private int RowIndexIncrement
        {
            get
            {
                if (this.ShowInfoFieldHeaders)
                {
                    return 2;
                }
                else
                {
                    return 1;
                }
            }
        }

        private void SyncronizeHeaderValuePairs()
        {
            if (this.innerBandedGridView.Columns.Count == 0)
            {
                return;
            }

            int width = (this.InfoFields.Count >= _infoFieldColumnsPerRow) ? _infoFieldColumnsPerRow : this.InfoFields.Count;
            int[] widths = new int[width];
            string suffix = "";
            if (ShowInfoFieldHeaders)
            {
                suffix = DetailListControl.HeaderSuffix;
            }
            for (int i = 0; i < width; i++)
            {
                BandedGridColumn column = this.innerBandedGridView.Columns.ColumnByFieldName(this.InfoFields[i].FieldName + suffix);
                widths[i] = column.Width;
            }
            int j = 0;
            foreach (DetailField field in this.InfoFields)
            {
                BandedGridColumn column = this.innerBandedGridView.Columns.ColumnByFieldName(field.FieldName);
                column.Width = widths[j];
                if (ShowInfoFieldHeaders)
                {
                    BandedGridColumn headerColumn = this.innerBandedGridView.Columns.ColumnByFieldName(field.FieldName + DetailListControl.HeaderSuffix);
                    headerColumn.Width = widths[j];
                }
                j++;
                if (j == width)
                {
                    j = 0;
                }

            }
        }

        private void AddArrangeByMenuItem(BandedGridColumn column)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(column.Caption);
            item.Tag = column;
            item.Name = column.FieldName;
            item.Click += new EventHandler(arrangeByItemClick);
            this.arrangeByMenuStrip.Items.Add(item);
        }

        private void SetMetaData()
        {
            ApplyMetaDataToFieldList(this.SummaryFields);
            ApplyMetaDataToFieldList(this.InfoFields);
            ApplyMetaDataToFieldList(this.DescriptionFields);

        }

        private void ApplyMetaDataToFieldList(DetailFieldCollection fields)
        {
            foreach (DetailField field in fields)
            {
            }
        }

        private void SetUpAppearance()
        {
            this.innerBandedGridView.OptionsView.ShowDetailButtons = ShowDescriptionInDetail;
            this.spacerDetailColumn.Visible = ShowDescriptionInDetail;
            this.spacerDetailColumn.AppearanceCell.BackColor = SummaryBackColor;
            if (!ShowDescriptionFieldHeaders)
            {
                detailView.Appearance.OddRow.BackColor = this.InfoFieldValueBackColor;
                detailView.Appearance.OddRow.Font = this.InfoFieldValueFont;
                detailView.Appearance.OddRow.ForeColor = this.InfoFieldValueForeColor;
            }
            else
            {
                detailView.Appearance.OddRow.BackColor = this.InfoFieldHeaderBackColor;
                detailView.Appearance.OddRow.Font = this.InfoFieldHeaderFont;
                detailView.Appearance.OddRow.ForeColor = this.InfoFieldHeaderForeColor;
            }
            detailView.Appearance.EvenRow.BackColor = this.InfoFieldValueBackColor;
            detailView.Appearance.EvenRow.Font = this.InfoFieldValueFont;
            detailView.Appearance.EvenRow.ForeColor = this.InfoFieldValueForeColor;


            this.actionCellEditor.Buttons[0].Appearance.BackColor = SummaryBackColor;
            this.actionCellEditor.Buttons[1].Appearance.BackColor = SummaryBackColor;
        }

        private int AddInfoRow(int rowIndex, int offset)
        {
            if (ShowInfoFieldHeaders)
            {
                AddInfoHeaderRow(rowIndex, offset);
                AddInfoValueRow(rowIndex + 1, offset);
            }
            else
            {
                AddInfoValueRow(rowIndex, offset);
            }
            return (this.InfoFields.Count) - (this._infoFieldColumnsPerRow + offset);
        }

        private void AddInfoValueRow(int rowIndex, int offset)
        {
            if (ShowInfoSpacer)
            {
                AddSpacerColumn(rowIndex);
            }

            for (int i = offset; i < _infoFieldColumnsPerRow + offset; i++)
            {
                if (InfoFields.Count > i)
                {
                    BandedGridColumn currentColumn = this.innerBandedGridView.Columns.AddField(this.InfoFields[i].FieldName);
                    currentColumn.RowIndex = rowIndex;
                    currentColumn.Visible = true;
                    currentColumn.OwnerBand = this.innerBandedGridView.Bands[0];
                    if (this.ShowInfoFieldHeaders)
                    {
                        currentColumn.AppearanceCell.Font = this.InfoFieldValueFont;
                        currentColumn.AppearanceCell.ForeColor = this.InfoFieldValueForeColor;
                        currentColumn.AppearanceCell.BackColor = this.InfoFieldValueBackColor;
                    }
                    else
                    {
                        currentColumn.AppearanceCell.Font = this.InfoFieldHeaderFont;
                        currentColumn.AppearanceCell.ForeColor = this.InfoFieldHeaderForeColor;
                        currentColumn.AppearanceCell.BackColor = this.InfoFieldHeaderBackColor;
                    }
                    currentColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    currentColumn.Caption = this.InfoFields[i].Caption;
                    currentColumn.OptionsColumn.AllowEdit = false;
                    currentColumn.OptionsColumn.ReadOnly = true;
                    this.AddArrangeByMenuItem(currentColumn);
                }
            }
        }

        private void AddInfoHeaderRow(int rowIndex, int offset)
        {
            if (ShowInfoSpacer)
            {
                AddSpacerColumn(rowIndex);
            }

            for (int i = offset; i < _infoFieldColumnsPerRow + offset; i++)
            {
                if (this.InfoFields.Count > i)
                {
                    BandedGridColumn currentColumn = this.innerBandedGridView.Columns.AddField(this.InfoFields[i].FieldName + HeaderSuffix);
                    currentColumn.Caption = this.AppendHeaderDelimiter(this.InfoFields[i].Caption);
                    currentColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
                    currentColumn.RowIndex = rowIndex;
                    currentColumn.Visible = true;
                    currentColumn.OwnerBand = this.innerBandedGridView.Bands[0];
                    currentColumn.AppearanceCell.BackColor = this.InfoFieldHeaderBackColor;
                    currentColumn.AppearanceCell.Font = this.InfoFieldHeaderFont;
                    currentColumn.AppearanceCell.ForeColor = this.InfoFieldHeaderForeColor;
                    currentColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    currentColumn.OptionsColumn.AllowEdit = false;
                    currentColumn.OptionsColumn.ReadOnly = true;
                }
            }
        }

        private string AppendHeaderDelimiter(string header)
        {
            if (!String.IsNullOrEmpty(HeaderSeparator) && !header.EndsWith(HeaderSeparator))
            {
                return header + HeaderSeparator;
            }
            return header;
        }

        private void AddSpacerColumn(int rowIndex)
        {
            BandedGridColumn spacer = this.innerBandedGridView.Columns.AddField("");
            spacer.Width = spacer.MinWidth;
            spacer.RowIndex = rowIndex;
            spacer.Visible = true;
            spacer.OwnerBand = this.innerBandedGridView.Bands[0];
            spacer.AppearanceCell.BackColor = SummaryBackColor;
            spacer.Tag = -1;
            spacer.OptionsColumn.AllowFocus = false;
            spacer.OptionsColumn.AllowSize = false;
            spacer.OptionsColumn.FixedWidth = true;
        }
        #endregion
        //----------------------------------------------------
        #region Column Re-ordering
        private void SortList(string fieldname)
        {
            this.innerBandedGridView.BeginSort();
            try
            {
                this.innerBandedGridView.ClearSorting();
                BandedGridColumn column = this.innerBandedGridView.Columns.ColumnByFieldName(fieldname);
                if (column != null)
                {
                    column.SortOrder = _sortOrder;
                    this.SortedBy = fieldname;
                    SetSortButtonText();
                }


            }
            finally
            {
                this.innerBandedGridView.EndSort();
                this.innerBandedGridView.MakeRowVisible(this.innerBandedGridView.FocusedRowHandle, true);
            }
        }
        #endregion
        //----------------------------------------------------
        #region Grid and Control Event Handlers

        private void innerBandedGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                e.Value = e.Column.Caption;
            }
        }

        private void arrrangeByButton_MouseDown(object sender, MouseEventArgs e)
        {
            arrangeByMenuStrip.Show(arrangeByButton, e.X, e.Y);
        }

        private void arrangeByMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            foreach (ToolStripMenuItem item in arrangeByMenuStrip.Items)
            {
                BandedGridColumn column = (BandedGridColumn)item.Tag;
                item.Checked = !column.SortOrder.Equals(ColumnSortOrder.None);
            }
        }
        private void arrangeByMenuStrip_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            this.arrangeByButton.Appearance.BackColor = this.ButtonBackColor;
            this.arrangeByButton.Appearance.ForeColor = this.ButtonForeColor;
            this.innerGridControl.Focus();
        }

        private void arrangeByItemClick(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            BandedGridColumn column = (BandedGridColumn)item.Tag;
            this.SortList(column.FieldName);
        }

        private void sortOrderButton_Click(object sender, EventArgs e)
        {
            if (this._sortOrder == ColumnSortOrder.Descending)
            {
                this._sortOrder = ColumnSortOrder.Ascending;
            }
            else
            {
                this._sortOrder = ColumnSortOrder.Descending;
            }
            SortList(_sortedBy);
        }
        #endregion

        #region Focus and Scrolling/Selection
        DetailRowInfo _detailItems;
        private int _currentYScroll = 0;

        private void viewTopRowChanged(object sender, EventArgs e)
        {
            ((GridView)sender).TopRowIndex = 0;
        }

        private void AdjustScroll()
        {
            AdjustScroll(_currentYScroll);
        }

        private void AdjustScroll(int yPosition)
        {
            if (this.gridPanel.VerticalScroll.Visible)
            {
                if (yPosition >= this.gridPanel.VerticalScroll.Minimum && yPosition <= this.gridPanel.VerticalScroll.Maximum)
                {
                    this.gridPanel.VerticalScroll.Value = Math.Abs(yPosition);
                }
                this.gridPanel.AutoScrollPosition = new Point(Math.Abs(this.gridPanel.AutoScrollPosition.X), Math.Abs(yPosition));
            }
        }

        private void gridFocused(object sender, EventArgs e)
        {
            this.innerBandedGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            _foundInRow = int.MinValue;
            AdjustScroll();
        }

        private void detailView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.AbsoluteIndex > 0)
            {
                if (e.RowHandle % 2 == 0 && this.ShowDescriptionFieldHeaders)
                {
                    e.Appearance.BackColor = this.InfoFieldHeaderBackColor;
                    e.Appearance.ForeColor = this.InfoFieldHeaderForeColor;
                }
                else
                {
                    e.Appearance.BackColor = this.InfoFieldValueBackColor;
                    e.Appearance.ForeColor = this.InfoFieldValueForeColor;

                }
                if (this._foundInRow != int.MinValue)
                {
                    GridView view = (GridView)sender;
                    GridView parentView = innerBandedGridView.GetDetailView(_foundInRow, 0) as GridView;
                    if (parentView == view && _foundInColumn.Visible == false)
                    {
                        int fieldRowIndex = this.DescriptionFields.IndexOfField(_foundInColumn.FieldName);
                        if (fieldRowIndex != -1)
                        {
                            if (this.ShowDescriptionFieldHeaders)
                            {
                                fieldRowIndex = (fieldRowIndex * 2) + 1;
                            }


                            if (e.RowHandle == fieldRowIndex)
                            {
                                if (e.Column == view.Columns[1])
                                {
                                    e.Appearance.BackColor = this.innerBandedGridView.Appearance.FocusedCell.BackColor;
                                    e.Appearance.ForeColor = this.innerBandedGridView.Appearance.FocusedCell.ForeColor;
                                }
                            }
                        }
                    }
                }
                HandleDrawHyperlinks(e);
            }
        }
        #endregion

        #region DrawHyperlinks

        private void HandleDrawHyperlinks(RowCellCustomDrawEventArgs e)
        {
            if (!IsHyperlink(e.DisplayText))
            {
                e.Handled = false;
                return;
            }

            using (SolidBrush backBrush = new SolidBrush(e.Appearance.BackColor)) e.Graphics.FillRectangle(backBrush, e.Bounds);
            
            if (this._isDirty)
                RecalcState(e);
            Repaint(e);

            e.Handled = true;
        }
        void Repaint(RowCellCustomDrawEventArgs e)
        {
            Graphics g = e.Graphics;
            Font normalFont = e.Appearance.Font;
            Font underlineFont = new Font(e.Appearance.Font, FontStyle.Underline);
            SolidBrush hyperlinkBrush = new SolidBrush(Color.Blue);
            SolidBrush normalBrush = new SolidBrush(Color.Black);

            using (SolidBrush backBrush = new SolidBrush(e.Appearance.BackColor)) g.FillRectangle(backBrush, e.Bounds);
            if (_detailItems.ContainsKey(e.DisplayText))
            {
                
                NoteItemList noteItems = _detailItems[e.DisplayText];

                foreach (DetailListLineItem item in noteItems)
                {
                    Rectangle itemRectangle = item.ItemRectangle;

                    Rectangle o = noteItems.NoteRect;
                    itemRectangle.Offset(o.Left, noteItems.NoteRect.Top);
                    Point p = new Point(itemRectangle.Left, itemRectangle.Top);
                    if (item.IsHyperLink)
                        g.DrawString(item.Text, underlineFont, hyperlinkBrush, p);
                    else
                        g.DrawString(item.Text, normalFont, normalBrush, p);
                }
            }
            hyperlinkBrush.Dispose();
            normalBrush.Dispose();
            underlineFont.Dispose();
        }
        void RecalcState(RowCellCustomDrawEventArgs e)
        {
            string text = e.DisplayText;
            _detailItems.Remove(text);
            NoteItemList info = new NoteItemList();
            info.NoteRect = e.Bounds;
            _detailItems[text] = info;
            MeasureText(e, ref info);
        }

        protected void MeasureText(RowCellCustomDrawEventArgs e, ref NoteItemList info)
        {
            info.Clear();

            string text = e.DisplayText;
            int start = 0;
            DetailListLineItem prevItem = null;
            while (start < text.Length)
            {
                int link = FindNextHyperlink(text, start);
                if (link == -1)
                {
                    MeasureItem(ref info, e, text.Substring(start), false, prevItem);
                    return;
                }
                prevItem = MeasureItem(ref info, e, text.Substring(start, link - start), false, prevItem);
                int end = text.IndexOfAny(SpaceCharacters, link);
                if (end == -1)
                {
                    end = text.Length;
                }
                prevItem = MeasureItem(ref info, e, text.Substring(link, end - link), true, prevItem);
                start = end;
            }
        }

        DetailListLineItem MeasureItem(ref NoteItemList info, RowCellCustomDrawEventArgs e, string text, bool isHyperLink, DetailListLineItem prevItem)
        {
            Font font;
            if (isHyperLink)
                font = new Font(e.Appearance.Font, FontStyle.Underline);
            else
                font = e.Appearance.Font;

            int rightMargin = 0;
            Rectangle columnRect = e.Bounds;
            int availableRowSize = columnRect.Width - rightMargin;
            int textPosition = 0;
            int itemStart = 0;
            int itemIndex = 0;

            if (prevItem != null)
            {
                itemStart = prevItem.EndPos;
                itemIndex = prevItem.Index;
            }

            DetailListLineItem item = prevItem;
           

            while (true)
            {
                int nextLineBreak = text.IndexOf(NewLine, textPosition);

                string textLine;

                if (nextLineBreak == -1)
                {
                    textLine = text.Substring(textPosition);
                    if (string.IsNullOrEmpty(textLine))
                        break;
                }
                else if (nextLineBreak == textPosition)
                {
                    textPosition += NewLine.Length;
                    itemIndex++;
                    itemStart = 0;
                    continue;
                }
                else
                    textLine = text.Substring(textPosition, nextLineBreak - textPosition);

                if (itemStart == 0)
                {
                    int i = 0;

                    for (; i < textLine.Length; i++)
                        if (!IsSpace(textLine[i]))
                            break;
                    if (i > 0)
                    {
                        textLine = textLine.Substring(i);
                        textPosition += i;
                    }
                }
                int estimatedItemLength = 0;
                bool abortImmediately = false;
                int maxLineSize = availableRowSize - itemStart;
                Graphics graphics = e.Graphics;
                if (itemStart > availableRowSize)
                    abortImmediately = true;
                else
                    estimatedItemLength = EstimateLength(maxLineSize, font, graphics, textLine);

                estimatedItemLength = PreciselyMeasureLength(maxLineSize, font, graphics, textLine,
                    estimatedItemLength);

                abortImmediately |= (estimatedItemLength <= 0);
                abortImmediately |= isHyperLink && itemStart > 0 && estimatedItemLength < textLine.Length;

                if (!abortImmediately &&
                    estimatedItemLength < textLine.Length &&
                    !IsSpace(textLine[estimatedItemLength]) &&
                    !IsSpace(textLine[estimatedItemLength - 1]))
                {
                    int lastSpaceIndex = textLine.Substring(0, estimatedItemLength).LastIndexOfAny(SpaceCharacters);
                    if (lastSpaceIndex == -1 && itemStart > 0)
                        abortImmediately = true;
                    else if (lastSpaceIndex != -1)
                        estimatedItemLength = lastSpaceIndex;
                }

                if (abortImmediately)
                {
                    itemStart = 0;
                    itemIndex++;
                    continue;
                }

                item = new DetailListLineItem();
                item.IsHyperLink = isHyperLink;
                item.Index = itemIndex++;
                item.Text = textLine.Substring(0, estimatedItemLength);
                if (isHyperLink)
                {
                    if (prevItem != null && prevItem.IsSplitLink)
                    {
                        prevItem.NextSplitPart = item;
                        if (prevItem.FirstSplitPart == null)
                            item.FirstSplitPart = prevItem;
                        else
                            item.FirstSplitPart = prevItem.FirstSplitPart;
                    }
                    if (estimatedItemLength < textLine.Length)
                    {
                        item.IsSplitLink = true;
                        prevItem = item;
                    }
                }
                item.StartPos = itemStart;
                SizeF stringSize = graphics.MeasureString(textLine.Substring(0, estimatedItemLength),font);
                item.EndPos = itemStart + (int) stringSize.Width + rightMargin;
                item.LineHeight = (int) stringSize.Height;
                itemStart = 0;

                info.Add(item);

                if (nextLineBreak > -1)
                {
                    if (nextLineBreak > (textPosition + estimatedItemLength))
                        textPosition += estimatedItemLength;
                    else
                        textPosition = nextLineBreak + NewLine.Length;
                }
                else
                    textPosition += estimatedItemLength;
            }

            if (font != e.Appearance.Font)
                font.Dispose();

            return item;
        }

        static int EstimateLength(int availableSize, Font font, Graphics g, string line)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return line.Length; // no GDI32 here: PreciselyMeasureLength finds the fit
            }
            int charFit;
            IntPtr lpDx = IntPtr.Zero;
            Size size;
            IntPtr hdc = g.GetHdc();
            IntPtr hfont = font.ToHfont();
            IntPtr tempFont = SelectFont(hdc, hfont);

            bool success = GetTextExtentExPoint(hdc, line, line.Length, availableSize, out charFit, lpDx, out size);
            SelectFont(hdc, tempFont);
            DeleteObject(hfont);
            g.ReleaseHdc(hdc);
            if (!success)
                throw new Exception("GetTextExtentExPoint failed!");
            return charFit;
        }

        int PreciselyMeasureLength(int availableSize, Font font, Graphics g, string line, int charFit)
        {
            while (charFit > 0)
            {
                int actualSize = (int)g.MeasureString(line.Substring(0, charFit), font).Width;
                if (actualSize <= availableSize)
                    break;
                charFit--;
            }
            return charFit;
        }
        #region WINAPI
        [DllImport("GDI32.dll")]
        public static extern bool GetTextExtentExPoint(
            IntPtr hDC,
            string lpszStr,
            int cchString,
            int nMaxExtent,
            out int lpnFit,
            IntPtr alpDx,
            out Size lpSize
            );

        [DllImport("GDI32.dll", EntryPoint = "SelectObject")]
        public static extern IntPtr SelectFont(IntPtr hDC, IntPtr hFont);

        [DllImport("GDI32.dll")]
        public static extern bool DeleteObject(IntPtr objectHandle);
        #endregion

        private bool IsSpace(char c)
        {
            foreach (char spaceChar in SpaceCharacters)
                if (c == spaceChar)
                    return true;
            return false;
        }

        private bool IsHyperlink(string text)
        {
            return FindNextHyperlink(text, 0) >= 0;
        }

        private int FindNextHyperlink(string text, int startIndex)
        {
            int hit = -1;

            if (string.IsNullOrEmpty(text))
                return -1;

            foreach (string prefix in HyperPrefixes)
            {
                int nextHit = text.IndexOf(prefix, startIndex);
                if (nextHit >= 0)
                {
                    if (hit == -1 || hit > nextHit)
                        hit = nextHit;
                }
            }

            return hit;
        }
        #endregion

        #region Hyperlink handling
        private void detailView_MouseUp(object sender, MouseEventArgs e)
        {
            DetailListLineItem item = ItemFromPoint(e.Location);

            if (item == null || !IsHyperlink(item.Text))
                return;

            ExecuteHyperlink(item.Text);
        }

        private void ExecuteHyperlink(string text)
        {
            this.Cursor = this.DefaultCursor;
            Uri uri = CreateHyperlinkUri(text);
            if (uri == null)
                return;

            Process cc = new Process();
            if (uri.IsFile)
            {
                string path = uri.LocalPath;
                if (path.IndexOf('"') >= 0)
                    return;
                cc.StartInfo.FileName = "explorer.exe";
                if (System.IO.Directory.Exists(path))
                    cc.StartInfo.Arguments = "\"" + path + "\"";
                else
                    cc.StartInfo.Arguments = "/select,\"" + path + "\"";
            }
            else
            {
                cc.StartInfo.FileName = uri.AbsoluteUri;
            }
            cc.Start();
        }

        private Uri CreateHyperlinkUri(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            string address = text.Trim();
            if (address.StartsWith("www.", StringComparison.Ordinal))
                address = "http://" + address;

            bool knownPrefix = false;
            foreach (string prefix in HyperPrefixes)
            {
                if (address.StartsWith(prefix, StringComparison.Ordinal))
                {
                    knownPrefix = true;
                    break;
                }
            }
            if (!knownPrefix)
                return null;

            Uri uri;
            if (!Uri.TryCreate(address, UriKind.Absolute, out uri))
                return null;
            return uri;
        }

        private void detailView_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.IsMouseOverHyperlink(e.Location))
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = this.DefaultCursor;
            }
        }

        #region Utility methods

        private bool IsMouseOverHyperlink(Point location)
        {
            return ItemFromPoint(location) != null;
        }

        private DetailListLineItem ItemFromPoint(Point location)
        {
            if (_detailItems == null)
                return null;

            foreach (KeyValuePair<string, NoteItemList> p in _detailItems)
            {
                Rectangle noteRect = p.Value.NoteRect;
                if (noteRect.Contains(location))
                {
                    Point loc = location;
                    Rectangle r = p.Value.NoteRect;
                    loc.Offset(-r.Left, -p.Value.NoteRect.Top);

                    NoteItemList items = p.Value;
                    foreach (DetailListLineItem item in items)
                    {
                        if (item.IsHyperLink)
                            if (item.ItemRectangle.Contains(loc))
                                return JoinSplitParts(item);

                            
                    }
                }
            }

            return null;
        }

        private DetailListLineItem JoinSplitParts(DetailListLineItem item)
        {
            if (item.FirstSplitPart != null)
                item = item.FirstSplitPart;

            if (!item.IsSplitLink)
                return item;

            DetailListLineItem ljoinedUrl = new DetailListLineItem();
            ljoinedUrl.IsHyperLink = true;
            StringBuilder sbJointText = new StringBuilder();

            for (; item != null; item = item.NextSplitPart)
            {
                sbJointText.Append(item.Text);
            }
            ljoinedUrl.Text = sbJointText.ToString();
            return ljoinedUrl;
        }
        #endregion
        #endregion 

        #region Actions

        private void actionCellEditor_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonEdit edit = sender as ButtonEdit;
            if (e.Button.Index < edit.Properties.Buttons.Count - 1)
            {
                ButtonEditViewInfo viewInfo = edit.GetViewInfo() as ButtonEditViewInfo;
                EditorButtonObjectInfoArgs args = viewInfo.ButtonInfoByButton(edit.Properties.Buttons[e.Button.Index]);
                Point p = new Point(args.Bounds.Left, args.Bounds.Bottom);
                p = edit.PointToScreen(p);
                ToolStripMenuItem item = e.Button.Tag as ToolStripMenuItem;
                if (item != null)
                {
                    if (item.DropDown == null || item.DropDown.Items.Count == 0)
                    {
                        item.PerformClick();
                    }
                    else
                    {
                        item.DropDown.Show(p);
                    }
                }
            }
            else
            {
                Actions.ShowCheckMargin = false;
                Actions.ShowImageMargin = false;
                Actions.MinimumSize = new Size(edit.Width, 0);
                ButtonEditViewInfo viewInfo = edit.GetViewInfo() as ButtonEditViewInfo;
                EditorButtonObjectInfoArgs args = viewInfo.ButtonInfoByButton(edit.Properties.Buttons[0]);
                Point p = new Point(args.Bounds.Left, args.Bounds.Bottom);
                p = edit.PointToScreen(p);

                Actions.Show(p);
            }
        }
        #endregion

        #region Search

        private void innerGridControl_ProcessGridKey(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift && e.KeyCode == Keys.F)
            {
                SearchList();
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }

        internal string SearchString
        {
            get { return _searchString; }
            set
            {
                _foundInRow = int.MinValue;
                _foundInColumn = null;
                if (!_searchString.Equals(value, StringComparison.CurrentCultureIgnoreCase))
                {
                    _searchString = value;
                    ResetSearch();
                }
            }
        }

        private void ResetSearch()
        {
            _lastSearchedRow = Int32.MinValue;
            _lastSearchedColumn = null;
            _found = false;
        }

        internal bool Find(object value)
        {
            innerBandedGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.SearchString = value.ToString();
            if (String.IsNullOrEmpty(this.SearchString))
            {
                return false;
            }

            _lastSearchedColumn = GetNextSearchColumn();
            string cellValue;
            while (_lastSearchedColumn != null)
            {
                if (String.IsNullOrEmpty(_lastSearchedColumn.FieldName) == false
                    && !_lastSearchedColumn.FieldName.EndsWith(HeaderSuffix))
                {
                    cellValue = this.innerBandedGridView.GetRowCellDisplayText(_lastSearchedRow, _lastSearchedColumn.FieldName);
                    if (cellValue.ToLower().Contains(value.ToString().ToLower()))
                    {
                        _found = true;
                        _foundInRow = _lastSearchedRow;
                        _foundInColumn = _lastSearchedColumn;
                        LocateResult();
                        return true;
                    }
                }
                _lastSearchedColumn = GetNextSearchColumn();
            }
            if (_found == true)
            {
                CancelSearch();
                return true;
            }
            return false;
        }

        private void CancelSearch()
        {
            if (_searchForm != null)
            {
                _searchForm.Close();
            }
        }

        private GridColumn GetNextSearchColumn()
        {
            if (_lastSearchedColumn == null || _lastSearchedColumn == (innerBandedGridView.Columns[innerBandedGridView.Columns.Count - 1]))
            {

                _lastSearchedRow = _lastSearchedRow == int.MinValue ? 0 : _lastSearchedRow + 1;

                if (_lastSearchedRow == this.innerBandedGridView.DataRowCount)
                {
                    if (_found == true)
                    {
                        _lastSearchedRow = 0;
                        if (TDE.ShowDialog("Finished searching list. Start from beginning?", "", MessageBoxButtons.OKCancel,
                                           MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return null;
                        }
                        return innerBandedGridView.Columns[0];

                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {

                    return innerBandedGridView.Columns[0];
                }

            }

            return innerBandedGridView.Columns[_lastSearchedColumn.AbsoluteIndex + 1];

        }

        private void LocateResult()
        {
            if (_foundInRow != int.MinValue)
            {
                int rowHandle = _foundInRow;
                innerBandedGridView.FocusedRowHandle = rowHandle;
                this.MakeItemVisible(rowHandle);
                _foundInRow = rowHandle;
                int fieldRowIndex = this.DescriptionFields.IndexOfField(_foundInColumn.FieldName);
                if (fieldRowIndex != -1)
                {
                    innerBandedGridView.ExpandMasterRow(_foundInRow, 0);
                    GridView view = innerBandedGridView.GetDetailView(_foundInRow, 0) as GridView;
                    if (this.ShowDescriptionFieldHeaders)
                    {
                        fieldRowIndex = (fieldRowIndex * 2) + 1;
                    }
                    view.FocusedRowHandle = fieldRowIndex;
                    view.FocusedColumn = view.Columns[1];
                }
                else
                {
                    innerBandedGridView.OptionsSelection.EnableAppearanceFocusedCell = true;
                    innerBandedGridView.FocusedColumn = _foundInColumn;
                }
            }
        }
        #endregion Search

        #region Public Properties (for ObjectDataScope)
        /// <summary>
        /// Removes all DetailFields from the various collections
        /// </summary>
        public void ClearFields()
        {
            this.SummaryFields.Clear();
            this.InfoFields.Clear();
            this.DescriptionFields.Clear();
        }

        /// <summary>
        /// Provides the underlying BandedGridView class for direct access to the control's properties and events
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AdvBandedGridView View
        {
            get { return this.innerBandedGridView; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridView DescriptionView
        {
            get { return detailView; }
        }

        /// <summary>
        /// Scrolls the list to ensure the specified item is visible
        /// </summary>
        /// <param name="item"></param>
        public void MakeItemVisible(object item)
        {
            int rowLocation = this.innerBandedGridView.DataController.FindRowByRowValue(item);
            if (rowLocation > -1)
            {
                int rowHandle = this.innerBandedGridView.GetRowHandle(rowLocation);
                this.MakeItemVisible(rowHandle);
            }
        }

        public void MakeItemVisible(int rowHandle)
        {
            if (rowHandle != Int32.MinValue && this.innerBandedGridView.Columns.Count > 0)
            {
                Rectangle rect = this.GetCellRect(innerBandedGridView, rowHandle, innerBandedGridView.Columns[0]);
                this.innerBandedGridView.FocusedRowHandle = rowHandle;
                this.innerBandedGridView.Focus();
                AdjustScroll(rect.Top);
            }

        }

        /// <summary>
        /// Gets the DataItem that has been selected in the grid
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object SelectedItem
        {
            get
            {
                if (this.innerBandedGridView.FocusedRowHandle != Int32.MinValue)
                {
                    return this.innerBandedGridView.GetRow(this.innerBandedGridView.FocusedRowHandle);
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        #region Search List
        private DetailListSearchForm _searchForm = null;

        public void SearchList()
        {
            if (_searchForm == null)
            {
                _searchForm = new DetailListSearchForm(this);
                _searchForm.FormClosed += new FormClosedEventHandler(_searchForm_FormClosed);
                _searchForm.Show(this.ParentForm);
            }
            else
            {
                _searchForm.BringToFront();
                _searchForm.Focus();
            }


        }

        void _searchForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _searchForm.Dispose();
            _searchForm = null;
        }
        #endregion
        private void innerBandedGridView_MasterRowExpanded(object sender, DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventArgs e)
        {
            CalcGridControlHeight();
        }

        private void innerBandedGridView_MasterRowCollapsed(object sender, DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventArgs e)
        {
            CalcGridControlHeight();
        }

        private GridViewInfo GetViewInfo(GridView view)
        {
            PropertyInfo viewInfoProperty = view.GetType().GetProperty("ViewInfo", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            GridViewInfo viewInfo = viewInfoProperty.GetValue(view, null) as GridViewInfo;
            return viewInfo;
        }

        private int GetRowHeight(GridView view, int rowHandle)
        {
            GridViewInfo info = GetViewInfo(view);
            int height = info.CalcRowHeight(this.CreateGraphics(), rowHandle, 0);
            return height;
        }

        private void CalcGridControlHeight()
        {
            if (_expandingAll == true) return;

            int recordCount = this.innerBandedGridView.DataRowCount;
            int gridControlHeight = 0;

            if (recordCount > 0)
            {
                int mainRowHeight = this.GetRowHeight(innerBandedGridView, 0);

                int mainTotalHeight = mainRowHeight * this._rowIndex * recordCount;
                int detailTotalHeight = 0;
                for (int i = 0; i < recordCount; i++)
                {
                    if (this.innerBandedGridView.GetMasterRowExpanded(i))
                    {
                        GridView childView = (GridView)this.innerBandedGridView.GetDetailView(i, 0);
                        for (int j = 0; j < childView.DataRowCount; j++)
                        {
                            detailTotalHeight += GetRowHeight(childView, j);
                        }
                    }
                }
                gridControlHeight = mainTotalHeight + detailTotalHeight;
            }



            this.innerGridControl.Height = gridControlHeight;
            this.innerBandedGridView.TopRowIndex = 0;


        }

        /// <summary>  
        /// Gets the bounds of the specified cell.  
        /// </summary>  
        /// <param name="view">The containing view.</param>  
        /// <param name="rowHandle">Row handle of the cell.</param>  
        /// <param name="column">Column in the containg view of the cell.</param>  
        /// <returns></returns>  
        private Rectangle GetCellRect(GridView view, int rowHandle, GridColumn column)
        {

            // Navigate DevExpress object model to get access to the   
            // ViewInfo properties. This ViewInfo defines the runtime   
            // positions of various elements, depending upon the supplied data.  
            GridViewInfo viewInfo = GetViewInfo(view);
            // Grid's ViewInfo  
            GridCellInfo cellInfo = viewInfo.GetGridCellInfo(rowHandle, column.AbsoluteIndex); // Cell's ViewInfo  

            // Return coordinates for the cell requested, if it exists.  
            if (cellInfo != null)
                return cellInfo.Bounds;

            // otherwise, return nothing...  
            return Rectangle.Empty;
        }


        public void ClickActionButton(int rowHandle, int buttonIndex)
        {
            GridView view = this.View;
            if (view.IsValidRowHandle(rowHandle))
            {
                view.FocusedRowHandle = rowHandle;
                view.FocusedColumn = view.Columns[DetailListControl.ActionColumnName];
                view.ShowEditor();
                ButtonEdit activeEditor = view.ActiveEditor as ButtonEdit;
                if (activeEditor != null && buttonIndex < activeEditor.Properties.Buttons.Count)
                {
                    this.actionCellEditor_ButtonClick(activeEditor, new ButtonPressedEventArgs(activeEditor.Properties.Buttons[buttonIndex]));
                }
            }
        }

        private void gridPanel_Scroll(object sender, ScrollEventArgs e)
        {
            _currentYScroll = this.gridPanel.AutoScrollPosition.Y;
        }

        #region Properties for setting read only status

        private bool _inheritReadOnly = true;
        [Category("Behavior")]
        [Browsable(true)]
        [Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
        [DefaultValue(true)]
        public bool InheritReadOnly
        {
            get { return _inheritReadOnly; }
            set { _inheritReadOnly = value; }
        }

        private bool _readOnly = false;

        [DefaultValue(false)]
        [Category("Behavior")]
        [Browsable(true)]
        public virtual bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }
        #endregion

        private bool _isDirty = true;

        private void innerBandedGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (UpdateActionButton != null)
            {
                if (e.Column.FieldName == DetailListControl.ActionColumnName)
                {
                    object item = ((ColumnView)sender).GetRow(e.RowHandle);
                    RepositoryItemButtonEdit oldRepo = e.RepositoryItem as RepositoryItemButtonEdit;
                    RepositoryItemButtonEdit clone = oldRepo.Clone() as RepositoryItemButtonEdit;
                    bool buttonPropertiesChanged = false;
                    foreach (EditorButton button in clone.Buttons)
                    {
                        button.Changed += delegate(object s, EventArgs args)
                        {
                            buttonPropertiesChanged = true;
                        };
                        UpdateActionButton(this, new UpdateActionButtonEventArgs(item, button));
                    }

                    if (buttonPropertiesChanged)
                    {
                        e.RepositoryItem = clone;
                    }
                    else
                    {
                        clone.Dispose();
                    }
                }
            }
        }

        private void innerGridControl_FocusedViewChanged(object sender, ViewFocusEventArgs e)
        {
            if (e.View != null && e.View.ParentView != null)
            {
                ((ColumnView)e.View.ParentView).FocusedRowHandle = e.View.SourceRowHandle;
            }
        }

        public event UpdateActionButtonEventHandler UpdateActionButton;
        #region Mouse and Keyboard Event Propagation

        public event KeyEventHandler ProcessGridKey
        {
            add { this.innerGridControl.ProcessGridKey += value; }
            remove { this.innerGridControl.ProcessGridKey -= value; }
        } 

        public event EventHandler ProcessGridDoubleClick
        {
            add { this.innerGridControl.DoubleClick += value; }
            remove { this.innerGridControl.DoubleClick -= value; }
        }
        #endregion

        public delegate void UpdateActionButtonEventHandler(object sender, UpdateActionButtonEventArgs e);

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel buttonLayoutPanel;
        private BrariVanDevExpressButton arrangeByButton;
        private BrariVanContextMenuStrip arrangeByMenuStrip;
        private BrariVanDevExpressButton sortOrderButton;
        private Panel gridPanel;
        private DetailListGridControl innerGridControl;
        private DetailListGridView detailView;
        private GridColumn spacerDetailColumn;
        private GridColumn summaryColumn;
        private RepositoryItemMemoEdit descriptionFieldCellEditor;
        private DetailListAdvBandedGridView innerBandedGridView;
        private GridBand gridBand1;
        private RepositoryItemButtonEdit actionCellEditor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GridLevelNode gridLevelNode1 = new GridLevelNode();
            MetadataLeaf metadataLeaf1 = new MetadataLeaf();
            MetadataLeaf metadataLeaf2 = new MetadataLeaf();
            this.detailView = new DetailListGridView();
            this.spacerDetailColumn = new GridColumn();
            this.summaryColumn = new GridColumn();
            this.descriptionFieldCellEditor = new RepositoryItemMemoEdit();
            this.innerGridControl = new DetailListGridControl();
            this.innerBandedGridView = new DetailListAdvBandedGridView();
            this.gridBand1 = new GridBand();
            this.actionCellEditor = new RepositoryItemButtonEdit();
            this.arrangeByButton = new BrariVanDevExpressButton();
            this.sortOrderButton = new BrariVanDevExpressButton();
            this.buttonLayoutPanel = new TableLayoutPanel();
            this.arrangeByMenuStrip = new BrariVanContextMenuStrip(this.components);
            this.gridPanel = new Panel();
            ((ISupportInitialize)(this.detailView)).BeginInit();
            ((ISupportInitialize)(this.descriptionFieldCellEditor)).BeginInit();
            ((ISupportInitialize)(this.innerGridControl)).BeginInit();
            ((ISupportInitialize)(this.innerBandedGridView)).BeginInit();
            ((ISupportInitialize)(this.actionCellEditor)).BeginInit();
            this.buttonLayoutPanel.SuspendLayout();
            this.gridPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // detailView
            // 
            this.detailView.Appearance.ColumnFilterButton.BackColor = Color.FromArgb(221, 236, 254);
            this.detailView.Appearance.ColumnFilterButton.BackColor2 = Color.FromArgb(132, 171, 228);
            this.detailView.Appearance.ColumnFilterButton.BorderColor = Color.FromArgb(221, 236, 254);
            this.detailView.Appearance.ColumnFilterButton.ForeColor = Color.Black;
            this.detailView.Appearance.ColumnFilterButton.GradientMode = LinearGradientMode.Vertical;
            this.detailView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.detailView.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.detailView.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.detailView.Appearance.ColumnFilterButtonActive.BackColor = Color.FromArgb(247, 251, 255);
            this.detailView.Appearance.ColumnFilterButtonActive.BackColor2 = Color.FromArgb(154, 190, 243);
            this.detailView.Appearance.ColumnFilterButtonActive.BorderColor = Color.FromArgb(247, 251, 255);
            this.detailView.Appearance.ColumnFilterButtonActive.ForeColor = Color.Black;
            this.detailView.Appearance.ColumnFilterButtonActive.GradientMode = LinearGradientMode.Vertical;
            this.detailView.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.detailView.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.detailView.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.detailView.Appearance.Empty.BackColor = Color.White;
            this.detailView.Appearance.Empty.Options.UseBackColor = true;
            this.detailView.Appearance.EvenRow.BackColor = Color.FromArgb(231, 242, 254);
            this.detailView.Appearance.EvenRow.ForeColor = Color.Black;
            this.detailView.Appearance.EvenRow.Options.UseBackColor = true;
            this.detailView.Appearance.EvenRow.Options.UseForeColor = true;
            this.detailView.Appearance.FilterCloseButton.BackColor = Color.FromArgb(221, 236, 254);
            this.detailView.Appearance.FilterCloseButton.BackColor2 = Color.FromArgb(132, 171, 228);
            this.detailView.Appearance.FilterCloseButton.BorderColor = Color.FromArgb(221, 236, 254);
            this.detailView.Appearance.FilterCloseButton.ForeColor = Color.Black;
            this.detailView.Appearance.FilterCloseButton.GradientMode = LinearGradientMode.Vertical;
            this.detailView.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.detailView.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.detailView.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.detailView.Appearance.FilterPanel.BackColor = Color.FromArgb(62, 109, 185);
            this.detailView.Appearance.FilterPanel.ForeColor = Color.White;
            this.detailView.Appearance.FilterPanel.Options.UseBackColor = true;
            this.detailView.Appearance.FilterPanel.Options.UseForeColor = true;
            this.detailView.Appearance.FixedLine.BackColor = Color.FromArgb(59, 97, 156);
            this.detailView.Appearance.FixedLine.Options.UseBackColor = true;
            this.detailView.Appearance.FocusedCell.BackColor = Color.White;
            this.detailView.Appearance.FocusedCell.ForeColor = Color.Black;
            this.detailView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.detailView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.detailView.Appearance.FocusedRow.BackColor = Color.FromArgb(49, 106, 197);
            this.detailView.Appearance.FocusedRow.ForeColor = Color.White;
            this.detailView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.detailView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.detailView.Appearance.FooterPanel.BackColor = Color.FromArgb(221, 236, 254);
            this.detailView.Appearance.FooterPanel.BackColor2 = Color.FromArgb(132, 171, 228);
            this.detailView.Appearance.FooterPanel.BorderColor = Color.FromArgb(221, 236, 254);
            this.detailView.Appearance.FooterPanel.ForeColor = Color.Black;
            this.detailView.Appearance.FooterPanel.GradientMode = LinearGradientMode.Vertical;
            this.detailView.Appearance.FooterPanel.Options.UseBackColor = true;
            this.detailView.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.detailView.Appearance.FooterPanel.Options.UseForeColor = true;
            this.detailView.Appearance.GroupButton.BackColor = Color.FromArgb(193, 216, 247);
            this.detailView.Appearance.GroupButton.BorderColor = Color.FromArgb(193, 216, 247);
            this.detailView.Appearance.GroupButton.ForeColor = Color.Black;
            this.detailView.Appearance.GroupButton.Options.UseBackColor = true;
            this.detailView.Appearance.GroupButton.Options.UseBorderColor = true;
            this.detailView.Appearance.GroupButton.Options.UseForeColor = true;
            this.detailView.Appearance.GroupFooter.BackColor = Color.FromArgb(193, 216, 247);
            this.detailView.Appearance.GroupFooter.BorderColor = Color.FromArgb(193, 216, 247);
            this.detailView.Appearance.GroupFooter.ForeColor = Color.Black;
            this.detailView.Appearance.GroupFooter.Options.UseBackColor = true;
            this.detailView.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.detailView.Appearance.GroupFooter.Options.UseForeColor = true;
            this.detailView.Appearance.GroupPanel.BackColor = Color.FromArgb(62, 109, 185);
            this.detailView.Appearance.GroupPanel.ForeColor = Color.FromArgb(221, 236, 254);
            this.detailView.Appearance.GroupPanel.Options.UseBackColor = true;
            this.detailView.Appearance.GroupPanel.Options.UseForeColor = true;
            this.detailView.Appearance.GroupRow.BackColor = Color.FromArgb(193, 216, 247);
            this.detailView.Appearance.GroupRow.BorderColor = Color.FromArgb(193, 216, 247);
            this.detailView.Appearance.GroupRow.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.detailView.Appearance.GroupRow.ForeColor = Color.Black;
            this.detailView.Appearance.GroupRow.Options.UseBackColor = true;
            this.detailView.Appearance.GroupRow.Options.UseBorderColor = true;
            this.detailView.Appearance.GroupRow.Options.UseFont = true;
            this.detailView.Appearance.GroupRow.Options.UseForeColor = true;
            this.detailView.Appearance.HeaderPanel.BackColor = Color.FromArgb(221, 236, 254);
            this.detailView.Appearance.HeaderPanel.BackColor2 = Color.FromArgb(132, 171, 228);
            this.detailView.Appearance.HeaderPanel.BorderColor = Color.FromArgb(221, 236, 254);
            this.detailView.Appearance.HeaderPanel.ForeColor = Color.Black;
            this.detailView.Appearance.HeaderPanel.GradientMode = LinearGradientMode.Vertical;
            this.detailView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.detailView.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.detailView.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.detailView.Appearance.HideSelectionRow.BackColor = Color.FromArgb(106, 153, 228);
            this.detailView.Appearance.HideSelectionRow.ForeColor = Color.FromArgb(208, 224, 251);
            this.detailView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.detailView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.detailView.Appearance.HorzLine.BackColor = Color.FromArgb(99, 127, 196);
            this.detailView.Appearance.HorzLine.Options.UseBackColor = true;
            this.detailView.Appearance.OddRow.BackColor = Color.White;
            this.detailView.Appearance.OddRow.ForeColor = Color.Black;
            this.detailView.Appearance.OddRow.Options.UseBackColor = true;
            this.detailView.Appearance.OddRow.Options.UseForeColor = true;
            this.detailView.Appearance.Preview.BackColor = Color.FromArgb(249, 252, 255);
            this.detailView.Appearance.Preview.ForeColor = Color.FromArgb(88, 129, 185);
            this.detailView.Appearance.Preview.Options.UseBackColor = true;
            this.detailView.Appearance.Preview.Options.UseForeColor = true;
            this.detailView.Appearance.Row.BackColor = Color.White;
            this.detailView.Appearance.Row.ForeColor = Color.Black;
            this.detailView.Appearance.Row.Options.UseBackColor = true;
            this.detailView.Appearance.Row.Options.UseForeColor = true;
            this.detailView.Appearance.RowSeparator.BackColor = Color.White;
            this.detailView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.detailView.Appearance.SelectedRow.BackColor = Color.FromArgb(69, 126, 217);
            this.detailView.Appearance.SelectedRow.ForeColor = Color.White;
            this.detailView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.detailView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.detailView.Appearance.VertLine.BackColor = Color.FromArgb(99, 127, 196);
            this.detailView.Appearance.VertLine.Options.UseBackColor = true;
            this.detailView.BorderStyle = BorderStyles.NoBorder;
            this.detailView.Columns.AddRange(new GridColumn[] {
            this.spacerDetailColumn,
            this.summaryColumn});
            this.detailView.DetailHeight = 10000;
            this.detailView.GridControl = this.innerGridControl;
            this.detailView.HorzScrollVisibility = ScrollVisibility.Never;
            this.detailView.LevelIndent = 0;
            this.detailView.Name = "detailView";
            this.detailView.OptionsBehavior.AllowPartialRedrawOnScrolling = false;
            this.detailView.OptionsBehavior.Editable = false;
            this.detailView.OptionsBehavior.SmartVertScrollBar = false;
            this.detailView.OptionsCustomization.AllowColumnMoving = false;
            this.detailView.OptionsCustomization.AllowColumnResizing = false;
            this.detailView.OptionsCustomization.AllowFilter = false;
            this.detailView.OptionsCustomization.AllowGroup = false;
            this.detailView.OptionsCustomization.AllowSort = false;
            this.detailView.OptionsDetail.AllowZoomDetail = false;
            this.detailView.OptionsDetail.ShowDetailTabs = false;
            this.detailView.OptionsDetail.SmartDetailExpand = false;
            this.detailView.OptionsNavigation.AutoMoveRowFocus = false;
            this.detailView.OptionsNavigation.UseTabKey = false;
            this.detailView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.detailView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.detailView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.detailView.OptionsSelection.UseIndicatorForSelection = false;
            this.detailView.OptionsView.EnableAppearanceEvenRow = true;
            this.detailView.OptionsView.EnableAppearanceOddRow = true;
            this.detailView.OptionsView.RowAutoHeight = true;
            this.detailView.OptionsView.ShowColumnHeaders = false;
            this.detailView.OptionsView.ShowGroupPanel = false;
            this.detailView.OptionsView.ShowHorzLines = false;
            this.detailView.OptionsView.ShowIndicator = false;
            this.detailView.OptionsView.ShowVertLines = false;
            this.detailView.PaintStyleName = "Office2003";
            this.detailView.PreviewIndent = 0;
            this.detailView.ScrollStyle = ScrollStyleFlags.None;
            this.detailView.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
            this.detailView.VertScrollVisibility = ScrollVisibility.Never;
            this.detailView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.detailView_CustomDrawCell);
            this.detailView.MouseUp += new MouseEventHandler(this.detailView_MouseUp);
            this.detailView.KeyDown += new KeyEventHandler(this.innerGridControl_ProcessGridKey);
            this.detailView.TopRowChanged += new EventHandler(this.viewTopRowChanged);
            this.detailView.MouseMove += new MouseEventHandler(this.detailView_MouseMove);
            this.detailView.GotFocus += new EventHandler(this.gridFocused);
            // 
            // spacerDetailColumn
            // 
            this.spacerDetailColumn.AppearanceCell.BackColor = Color.FromArgb(174, 202, 240);
            this.spacerDetailColumn.AppearanceCell.Options.UseBackColor = true;
            this.spacerDetailColumn.Name = "spacerDetailColumn";
            this.spacerDetailColumn.OptionsColumn.AllowEdit = false;
            this.spacerDetailColumn.OptionsColumn.AllowFocus = false;
            this.spacerDetailColumn.OptionsColumn.AllowSize = false;
            this.spacerDetailColumn.OptionsColumn.FixedWidth = true;
            this.spacerDetailColumn.OptionsColumn.ReadOnly = true;
            this.spacerDetailColumn.OptionsFilter.AllowAutoFilter = false;
            this.spacerDetailColumn.OptionsFilter.AllowFilter = false;
            this.spacerDetailColumn.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.spacerDetailColumn.Visible = true;
            this.spacerDetailColumn.VisibleIndex = 0;
            this.spacerDetailColumn.Width = 20;
            // 
            // summaryColumn
            // 
            this.summaryColumn.Caption = "gridColumn1";
            this.summaryColumn.ColumnEdit = this.descriptionFieldCellEditor;
            this.summaryColumn.FieldName = "Summary";
            this.summaryColumn.Name = "summaryColumn";
            this.summaryColumn.OptionsColumn.AllowEdit = false;
            this.summaryColumn.OptionsColumn.ReadOnly = true;
            this.summaryColumn.Visible = true;
            this.summaryColumn.VisibleIndex = 1;
            this.summaryColumn.Width = 448;
            // 
            // descriptionFieldCellEditor
            // 
            this.descriptionFieldCellEditor.Name = "descriptionFieldCellEditor";
            this.descriptionFieldCellEditor.ReadOnly = true;
            this.descriptionFieldCellEditor.ScrollBars = ScrollBars.None;
            // 
            // innerGridControl
            // 
            this.innerGridControl.Dock = DockStyle.Top;
            this.innerGridControl.EmbeddedNavigator.Name = "";
            gridLevelNode1.LevelTemplate = this.detailView;
            gridLevelNode1.RelationName = "Details";
            this.innerGridControl.LevelTree.Nodes.AddRange(new GridLevelNode[] {
            gridLevelNode1});
            this.innerGridControl.Location = new Point(0, 0);
            this.innerGridControl.MainView = this.innerBandedGridView;
            this.innerGridControl.Margin = new Padding(0);
            this.innerGridControl.Name = "innerGridControl";
            this.innerGridControl.RepositoryItems.AddRange(new RepositoryItem[] {
            this.descriptionFieldCellEditor,
            this.actionCellEditor});
            this.innerGridControl.Size = new Size(444, 484);
            this.innerGridControl.TabIndex = 2;
            this.innerGridControl.ViewCollection.AddRange(new BaseView[] {
            this.innerBandedGridView,
            this.detailView});
            this.innerGridControl.Enter += new EventHandler(this.gridFocused);
            this.innerGridControl.FocusedViewChanged += new ViewFocusEventHandler(this.innerGridControl_FocusedViewChanged);
            this.innerGridControl.ProcessGridKey += new KeyEventHandler(this.innerGridControl_ProcessGridKey);
            // 
            // innerBandedGridView
            // 
            this.innerBandedGridView.Appearance.BandPanel.BackColor = Color.FromArgb(221, 236, 254);
            this.innerBandedGridView.Appearance.BandPanel.BackColor2 = Color.FromArgb(132, 171, 228);
            this.innerBandedGridView.Appearance.BandPanel.BorderColor = Color.FromArgb(221, 236, 254);
            this.innerBandedGridView.Appearance.BandPanel.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.innerBandedGridView.Appearance.BandPanel.ForeColor = Color.Black;
            this.innerBandedGridView.Appearance.BandPanel.GradientMode = LinearGradientMode.Vertical;
            this.innerBandedGridView.Appearance.BandPanel.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.BandPanel.Options.UseBorderColor = true;
            this.innerBandedGridView.Appearance.BandPanel.Options.UseFont = true;
            this.innerBandedGridView.Appearance.BandPanel.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.BandPanelBackground.BackColor = Color.White;
            this.innerBandedGridView.Appearance.BandPanelBackground.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.ColumnFilterButton.BackColor = Color.FromArgb(221, 236, 254);
            this.innerBandedGridView.Appearance.ColumnFilterButton.BackColor2 = Color.FromArgb(132, 171, 228);
            this.innerBandedGridView.Appearance.ColumnFilterButton.BorderColor = Color.FromArgb(221, 236, 254);
            this.innerBandedGridView.Appearance.ColumnFilterButton.ForeColor = Color.Black;
            this.innerBandedGridView.Appearance.ColumnFilterButton.GradientMode = LinearGradientMode.Vertical;
            this.innerBandedGridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.innerBandedGridView.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.ColumnFilterButtonActive.BackColor = Color.FromArgb(247, 251, 255);
            this.innerBandedGridView.Appearance.ColumnFilterButtonActive.BackColor2 = Color.FromArgb(154, 190, 243);
            this.innerBandedGridView.Appearance.ColumnFilterButtonActive.BorderColor = Color.FromArgb(247, 251, 255);
            this.innerBandedGridView.Appearance.ColumnFilterButtonActive.ForeColor = Color.Black;
            this.innerBandedGridView.Appearance.ColumnFilterButtonActive.GradientMode = LinearGradientMode.Vertical;
            this.innerBandedGridView.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.innerBandedGridView.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.Empty.BackColor = Color.White;
            this.innerBandedGridView.Appearance.Empty.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.EvenRow.BackColor = Color.FromArgb(231, 242, 254);
            this.innerBandedGridView.Appearance.EvenRow.ForeColor = Color.Black;
            this.innerBandedGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.EvenRow.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.FilterCloseButton.BackColor = Color.FromArgb(221, 236, 254);
            this.innerBandedGridView.Appearance.FilterCloseButton.BackColor2 = Color.FromArgb(132, 171, 228);
            this.innerBandedGridView.Appearance.FilterCloseButton.BorderColor = Color.FromArgb(221, 236, 254);
            this.innerBandedGridView.Appearance.FilterCloseButton.ForeColor = Color.Black;
            this.innerBandedGridView.Appearance.FilterCloseButton.GradientMode = LinearGradientMode.Vertical;
            this.innerBandedGridView.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.innerBandedGridView.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.FilterPanel.BackColor = Color.FromArgb(62, 109, 185);
            this.innerBandedGridView.Appearance.FilterPanel.ForeColor = Color.White;
            this.innerBandedGridView.Appearance.FilterPanel.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.FilterPanel.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.FixedLine.BackColor = Color.FromArgb(59, 97, 156);
            this.innerBandedGridView.Appearance.FixedLine.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.FocusedCell.BackColor = SystemColors.Highlight;
            this.innerBandedGridView.Appearance.FocusedCell.ForeColor = SystemColors.HighlightText;
            this.innerBandedGridView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.FocusedRow.BackColor = Color.FromArgb(49, 106, 197);
            this.innerBandedGridView.Appearance.FocusedRow.ForeColor = Color.White;
            this.innerBandedGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.FooterPanel.BackColor = Color.FromArgb(221, 236, 254);
            this.innerBandedGridView.Appearance.FooterPanel.BackColor2 = Color.FromArgb(132, 171, 228);
            this.innerBandedGridView.Appearance.FooterPanel.BorderColor = Color.FromArgb(221, 236, 254);
            this.innerBandedGridView.Appearance.FooterPanel.ForeColor = Color.Black;
            this.innerBandedGridView.Appearance.FooterPanel.GradientMode = LinearGradientMode.Vertical;
            this.innerBandedGridView.Appearance.FooterPanel.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.innerBandedGridView.Appearance.FooterPanel.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.GroupButton.BackColor = Color.FromArgb(193, 216, 247);
            this.innerBandedGridView.Appearance.GroupButton.BorderColor = Color.FromArgb(193, 216, 247);
            this.innerBandedGridView.Appearance.GroupButton.ForeColor = Color.Black;
            this.innerBandedGridView.Appearance.GroupButton.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.GroupButton.Options.UseBorderColor = true;
            this.innerBandedGridView.Appearance.GroupButton.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.GroupFooter.BackColor = Color.FromArgb(193, 216, 247);
            this.innerBandedGridView.Appearance.GroupFooter.BorderColor = Color.FromArgb(193, 216, 247);
            this.innerBandedGridView.Appearance.GroupFooter.ForeColor = Color.Black;
            this.innerBandedGridView.Appearance.GroupFooter.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.innerBandedGridView.Appearance.GroupFooter.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.GroupPanel.BackColor = Color.FromArgb(62, 109, 185);
            this.innerBandedGridView.Appearance.GroupPanel.ForeColor = Color.FromArgb(221, 236, 254);
            this.innerBandedGridView.Appearance.GroupPanel.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.GroupPanel.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.GroupRow.BackColor = Color.FromArgb(193, 216, 247);
            this.innerBandedGridView.Appearance.GroupRow.BorderColor = Color.FromArgb(193, 216, 247);
            this.innerBandedGridView.Appearance.GroupRow.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.innerBandedGridView.Appearance.GroupRow.ForeColor = Color.Black;
            this.innerBandedGridView.Appearance.GroupRow.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.GroupRow.Options.UseBorderColor = true;
            this.innerBandedGridView.Appearance.GroupRow.Options.UseFont = true;
            this.innerBandedGridView.Appearance.GroupRow.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.HeaderPanel.BackColor = Color.FromArgb(221, 236, 254);
            this.innerBandedGridView.Appearance.HeaderPanel.BackColor2 = Color.FromArgb(132, 171, 228);
            this.innerBandedGridView.Appearance.HeaderPanel.BorderColor = Color.FromArgb(221, 236, 254);
            this.innerBandedGridView.Appearance.HeaderPanel.ForeColor = Color.Black;
            this.innerBandedGridView.Appearance.HeaderPanel.GradientMode = LinearGradientMode.Vertical;
            this.innerBandedGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.innerBandedGridView.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.HeaderPanelBackground.BackColor = Color.White;
            this.innerBandedGridView.Appearance.HeaderPanelBackground.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.HideSelectionRow.BackColor = Color.FromArgb(106, 153, 228);
            this.innerBandedGridView.Appearance.HideSelectionRow.ForeColor = Color.FromArgb(208, 224, 251);
            this.innerBandedGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.HorzLine.BackColor = Color.FromArgb(99, 127, 196);
            this.innerBandedGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.OddRow.BackColor = Color.White;
            this.innerBandedGridView.Appearance.OddRow.ForeColor = Color.Black;
            this.innerBandedGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.OddRow.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.Preview.BackColor = Color.FromArgb(249, 252, 255);
            this.innerBandedGridView.Appearance.Preview.ForeColor = Color.FromArgb(88, 129, 185);
            this.innerBandedGridView.Appearance.Preview.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.Preview.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.Row.BackColor = Color.White;
            this.innerBandedGridView.Appearance.Row.ForeColor = Color.Black;
            this.innerBandedGridView.Appearance.Row.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.Row.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.RowSeparator.BackColor = Color.White;
            this.innerBandedGridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.SelectedRow.BackColor = Color.FromArgb(69, 126, 217);
            this.innerBandedGridView.Appearance.SelectedRow.ForeColor = Color.White;
            this.innerBandedGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.innerBandedGridView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.innerBandedGridView.Appearance.VertLine.BackColor = Color.FromArgb(99, 127, 196);
            this.innerBandedGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.innerBandedGridView.Bands.AddRange(new GridBand[] {
            this.gridBand1});
            this.innerBandedGridView.BorderStyle = BorderStyles.Office2003;
            this.innerBandedGridView.CustomizationFormBounds = new Rectangle(792, 469, 217, 200);
            this.innerBandedGridView.GridControl = this.innerGridControl;
            this.innerBandedGridView.HorzScrollVisibility = ScrollVisibility.Never;
            this.innerBandedGridView.LevelIndent = 0;
            this.innerBandedGridView.Name = "innerBandedGridView";
            this.innerBandedGridView.OptionsBehavior.AllowPartialRedrawOnScrolling = false;
            this.innerBandedGridView.OptionsBehavior.SmartVertScrollBar = false;
            this.innerBandedGridView.OptionsCustomization.AllowFilter = false;
            this.innerBandedGridView.OptionsCustomization.AllowGroup = false;
            this.innerBandedGridView.OptionsDetail.AllowZoomDetail = false;
            this.innerBandedGridView.OptionsDetail.ShowDetailTabs = false;
            this.innerBandedGridView.OptionsDetail.SmartDetailExpand = false;
            this.innerBandedGridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.innerBandedGridView.OptionsFilter.AllowFilterEditor = false;
            this.innerBandedGridView.OptionsLayout.StoreAppearance = true;
            this.innerBandedGridView.OptionsMenu.EnableColumnMenu = false;
            this.innerBandedGridView.OptionsMenu.EnableFooterMenu = false;
            this.innerBandedGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.innerBandedGridView.OptionsNavigation.UseTabKey = false;
            this.innerBandedGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.innerBandedGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.innerBandedGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.innerBandedGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.innerBandedGridView.OptionsView.ColumnAutoWidth = true;
            this.innerBandedGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.innerBandedGridView.OptionsView.EnableAppearanceOddRow = true;
            this.innerBandedGridView.OptionsView.ShowBands = false;
            this.innerBandedGridView.OptionsView.ShowColumnHeaders = false;
            this.innerBandedGridView.OptionsView.ShowGroupPanel = false;
            this.innerBandedGridView.OptionsView.ShowHorzLines = false;
            this.innerBandedGridView.OptionsView.ShowIndicator = false;
            this.innerBandedGridView.OptionsView.ShowVertLines = false;
            this.innerBandedGridView.PaintStyleName = "Office2003";
            this.innerBandedGridView.ScrollStyle = ScrollStyleFlags.None;
            this.innerBandedGridView.VertScrollVisibility = ScrollVisibility.Never;
            this.innerBandedGridView.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.innerBandedGridView_CustomUnboundColumnData);
            this.innerBandedGridView.MasterRowGetRelationName += new MasterRowGetRelationNameEventHandler(this.innerGridViewMasterRowGetRelationName);
            this.innerBandedGridView.KeyDown += new KeyEventHandler(this.innerGridControl_ProcessGridKey);
            this.innerBandedGridView.TopRowChanged += new EventHandler(this.viewTopRowChanged);
            this.innerBandedGridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.innerBandedGridView_CustomRowCellEdit);
            this.innerBandedGridView.MasterRowExpanded += new CustomMasterRowEventHandler(this.innerBandedGridView_MasterRowExpanded);
            this.innerBandedGridView.MasterRowEmpty += new MasterRowEmptyEventHandler(this.innerGridViewMasterRowEmpty);
            this.innerBandedGridView.MasterRowGetChildList += new MasterRowGetChildListEventHandler(this.innerGridViewMasterRowGetChildList);
            this.innerBandedGridView.MasterRowCollapsed += new CustomMasterRowEventHandler(this.innerBandedGridView_MasterRowCollapsed);
            this.innerBandedGridView.MasterRowGetRelationCount += new MasterRowGetRelationCountEventHandler(this.innerGridViewMasterRowGetRelationCount);
            this.innerBandedGridView.GotFocus += new EventHandler(this.gridFocused);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "WorkOrder Detail List";
            this.gridBand1.MinWidth = 20;
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.Width = 258;
            // 
            // actionCellEditor
            // 
            this.actionCellEditor.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, true, HorzAlignment.Center, null),
            new EditorButton(ButtonPredefines.Combo, "", 10, true, true, false, HorzAlignment.Center, null)});
            this.actionCellEditor.ButtonsStyle = BorderStyles.Simple;
            this.actionCellEditor.LookAndFeel.UseWindowsXPTheme = true;
            this.actionCellEditor.Name = "actionCellEditor";
            this.actionCellEditor.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // arrangeByButton
            // 
            this.arrangeByButton.Appearance.Options.UseTextOptions = true;
            this.arrangeByButton.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.arrangeByButton.ButtonStyle = BorderStyles.Office2003;
            this.arrangeByButton.Dock = DockStyle.Fill;
            this.arrangeByButton.Location = new Point(0, 0);
            this.arrangeByButton.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.arrangeByButton.Margin = new Padding(0, 0, 1, 0);
            this.arrangeByButton.Name = "arrangeByButton";
            this.arrangeByButton.Size = new Size(221, 20);
            this.arrangeByButton.TabIndex = 0;
            this.arrangeByButton.Text = "Arrange By:";
            this.arrangeByButton.MouseDown += new MouseEventHandler(this.arrrangeByButton_MouseDown);
            // 
            // sortOrderButton
            // 
            this.sortOrderButton.Appearance.Options.UseTextOptions = true;
            this.sortOrderButton.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.sortOrderButton.ButtonStyle = BorderStyles.Office2003;
            this.sortOrderButton.Dock = DockStyle.Fill;
            this.sortOrderButton.Location = new Point(222, 0);
            this.sortOrderButton.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sortOrderButton.Margin = new Padding(0);
            this.sortOrderButton.Name = "sortOrderButton";
            this.sortOrderButton.Size = new Size(222, 20);
            this.sortOrderButton.TabIndex = 1;
            this.sortOrderButton.Text = "Ascending";
            this.sortOrderButton.Click += new EventHandler(this.sortOrderButton_Click);
            // 
            // buttonLayoutPanel
            // 
            this.buttonLayoutPanel.ColumnCount = 2;
            this.buttonLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.buttonLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.buttonLayoutPanel.Controls.Add(this.arrangeByButton, 0, 0);
            this.buttonLayoutPanel.Controls.Add(this.sortOrderButton, 1, 0);
            this.buttonLayoutPanel.Dock = DockStyle.Top;
            this.buttonLayoutPanel.Location = new Point(0, 0);
            this.buttonLayoutPanel.Name = "buttonLayoutPanel";
            this.buttonLayoutPanel.RowCount = 1;
            this.buttonLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.buttonLayoutPanel.Size = new Size(444, 20);
            this.buttonLayoutPanel.TabIndex = 2;
            // 
            // arrangeByMenuStrip
            // 
            this.arrangeByMenuStrip.Name = "arrangeByMenuStrip";
            this.arrangeByMenuStrip.Size = new Size(61, 4);
            this.arrangeByMenuStrip.Opening += new CancelEventHandler(this.arrangeByMenuStrip_Opening);
            this.arrangeByMenuStrip.Closing += new ToolStripDropDownClosingEventHandler(this.arrangeByMenuStrip_Closing);
            // 
            // gridPanel
            // 
            this.gridPanel.AutoScroll = true;
            this.gridPanel.Controls.Add(this.innerGridControl);
            this.gridPanel.Dock = DockStyle.Fill;
            this.gridPanel.Location = new Point(0, 20);
            this.gridPanel.Margin = new Padding(0);
            this.gridPanel.Name = "gridPanel";
            this.gridPanel.Size = new Size(444, 484);
            this.gridPanel.TabIndex = 3;
            this.gridPanel.Scroll += new ScrollEventHandler(this.gridPanel_Scroll);
            // 
            // DetailListControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.buttonLayoutPanel);
            this.Margin = new Padding(0);
            metadataLeaf1.ComponentName = "arrangeByButton";
            metadataLeaf1.Id = -1;
            metadataLeaf1.ThisComponent = this.arrangeByButton;
            metadataLeaf2.ComponentName = "sortOrderButton";
            metadataLeaf2.Id = -1;
            metadataLeaf2.ThisComponent = this.sortOrderButton;
            this.MetadataIds.Add(metadataLeaf1);
            this.MetadataIds.Add(metadataLeaf2);
            this.Name = "DetailListControl";
            this.Size = new Size(444, 504);
            this.Scroll += new ScrollEventHandler(this.gridPanel_Scroll);
            this.ConsolidateMetadataIds();
            ((ISupportInitialize)(this.detailView)).EndInit();
            ((ISupportInitialize)(this.descriptionFieldCellEditor)).EndInit();
            ((ISupportInitialize)(this.innerGridControl)).EndInit();
            ((ISupportInitialize)(this.innerBandedGridView)).EndInit();
            ((ISupportInitialize)(this.actionCellEditor)).EndInit();
            this.buttonLayoutPanel.ResumeLayout(false);
            this.gridPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
