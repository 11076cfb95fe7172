/*
 * Manages a grid of filter-condition rows in a five-column TableLayoutPanel that starts with two
 * rows. Each row holds an optional field lookup, an operator box, a value box, a join box and a
 * delete button. The and/or button sits in the last row's join cell; AddRow moves it down, clones
 * row 0's editors into the new row, and puts a new join box where the button was. DeleteRow
 * removes a row and shifts the rows below it up, but keeps at least two rows by clearing instead.
 * The Set* methods fill only the designer's two rows, and added rows copy row 0 when cloned, so
 * those methods should run before AddRow.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using BrariVan.Application.Framework.WinForms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils.Win;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;

namespace BrariVan.Application.Framework.WinForms
{
    public partial class MultiConditionControl : BrariVan.Application.Framework.WinForms.BrariVanPanel
    {
        #region Private Member Variables

        /// <summary>
        /// These column indices must match the cells the designer puts each control in. Cloning,
        /// margin lookup, row shifting and the getters all index the panel through them.
        /// </summary>
        private const int FieldColumn = 0;
        private const int OperatorColumn = 1;
        private const int ValueColumn = 2;
        private const int AndOrColumn = 3;
        private const int DeleteColumn = 4;

        /// <summary>
        /// Margins are captured from the designer's last row and applied to cloned controls, so
        /// added rows get row 1's top gap of 10 instead of row 0's top of zero. The join and delete
        /// columns share _remainingColumnMargin.
        /// </summary>
        private Padding _fieldColumnMargin;
        private Padding _operatorColumnMargin;
        private Padding _valueColumnMargin;
        private Padding _remainingColumnMargin;

        /// <summary>
        /// Maps a field item, as selected in a field lookup, to the IList of values offered for it.
        /// SetValues(object, IList) fills it and FieldChanged reads it.
        /// </summary>
        private Hashtable _fieldValues = new Hashtable();

        private bool _filterMultipleFields = false;

        #endregion

        #region Public Member Variables

        /// <summary>
        /// Only OnLoad, AddRow and DeleteRow read this. OnLoad removes the field lookups when it is
        /// false, so it must be set before load. Setting it true afterwards does not bring the
        /// lookups back.
        /// </summary>
        [DefaultValue(false)]
        public bool FilterMultipleFields
        {
            get { return _filterMultipleFields; }
            set { _filterMultipleFields = value; }
        }

        public Hashtable FieldValues
        {
            get { return _fieldValues; }
        }

        /// <summary>
        /// DeleteRow keeps this count at two or more.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RowCount
        {
            get { return this.conditionLayoutPanel.RowCount; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised by AddRow after the new row's cells are filled and tab order is renumbered,
        /// before layout resumes.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when a row is added dynamically to the control")]
        public event System.EventHandler RowAdded;

        /// <summary>
        /// Raised by DeleteRow in both of its cases, including when only two rows exist and a row
        /// is cleared rather than removed.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when a row is removed dynamically from the control")]
        public event System.EventHandler RowDeleted;

        #endregion

        #region Constructors

        public MultiConditionControl()
            : base()
        {
            this.InitializeComponent();

            // Runs after InitializeComponent has built the two-row grid, so lastRow is 1. For
            // example, the operator margin captured is (8, 10, 22, 0).
            int lastRow = (this.conditionLayoutPanel.RowCount - 1);
            this._fieldColumnMargin = this.ClonePadding(FieldColumn, lastRow);
            this._operatorColumnMargin = this.ClonePadding(OperatorColumn, lastRow);
            this._valueColumnMargin = this.ClonePadding(ValueColumn, lastRow);
            this._remainingColumnMargin = this.ClonePadding(AndOrColumn, lastRow);
        }

        #endregion

        #region Overridden Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Both lookups leave the panel and the field column switches to AutoSize, so the empty
            // column takes no width. The constructor has already captured the field margin.
            if (!this.FilterMultipleFields)
            {
                this.conditionLayoutPanel.Controls.Remove(this.fieldComboBox1);
                this.conditionLayoutPanel.Controls.Remove(this.fieldComboBox2);
                this.conditionLayoutPanel.ColumnStyles[FieldColumn].SizeType = SizeType.AutoSize;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns a copy of the margin of the control in the given cell, or Padding.Empty when the
        /// cell is empty.
        /// </summary>
        private Padding ClonePadding(int col, int row)
        {
            Padding newPadding = Padding.Empty;
            Control control = this.conditionLayoutPanel.GetControlFromPosition(col, row);

            if (control != null)
            {
                Padding source = control.Margin;
                newPadding = new Padding(source.Left, control.Margin.Top, control.Margin.Right, control.Margin.Bottom);
            }

            return newPadding;
        }

        /// <summary>
        /// Builds a field lookup with the source's size, margin, dock and editor settings, wired to
        /// FieldChanged. Returns null unless the source is in the field column. The name gets the
        /// current row count appended, for example fieldComboBox1 plus 3 when the panel has three
        /// rows.
        /// </summary>
        private BrariVanLookUpEdit CloneLookUpEdit(BrariVanLookUpEdit source)
        {
            if (source != null && this.conditionLayoutPanel.GetColumn(source) == FieldColumn)
            {
                BrariVanLookUpEdit dest = new BrariVanLookUpEdit();

                dest.EditValueChanged += new EventHandler(this.FieldChanged);

                dest.Size = source.Size;
                dest.MinimumSize = source.MinimumSize;
                dest.MaximumSize = source.MaximumSize;
                dest.Margin = this.GetMargin(source);
                dest.Dock = source.Dock;

                dest.Parent = this.conditionLayoutPanel;
                dest.Properties.Assign(source.Properties);
                dest.Name = source.Name + this.conditionLayoutPanel.RowCount.ToString();

                return dest;
            }

            return null;
        }

        /// <summary>
        /// Builds a disabled image combo with the source's size, margin and editor settings and
        /// with ValueDrawItem as its item painter. Value boxes stay disabled until OperatorChanged
        /// enables them. Returns null for a null source.
        /// </summary>
        private ImageComboBoxEdit CloneImageComboEdit(ComboBoxEdit source)
        {
            if (source != null)
            {
                ImageComboBoxEdit dest = new ImageComboBoxEdit();

                dest.DrawItem += new ListBoxDrawItemEventHandler(this.ValueDrawItem);

                dest.Size = source.Size;
                dest.MinimumSize = source.MinimumSize;
                dest.MaximumSize = source.MaximumSize;
                dest.Margin = this.GetMargin(source);
                dest.Dock = source.Dock;

                dest.Parent = this.conditionLayoutPanel;
                dest.Properties.Assign(source.Properties);
                dest.Enabled = false;
                dest.Name = source.Name + this.conditionLayoutPanel.RowCount.ToString();

                return dest;
            }

            return null;
        }

        /// <summary>
        /// An image value box is cloned as an image combo. Any other box becomes a plain combo that
        /// is hooked to OperatorChanged only in the operator column and starts disabled only in the
        /// value column.
        /// </summary>
        private ComboBoxEdit CloneComboBox(ComboBoxEdit source)
        {
            if (source is ImageComboBoxEdit)
            {
                return this.CloneImageComboEdit(source);
            }

            BrariVanComboBoxEdit dest = new BrariVanComboBoxEdit();
            int col = this.conditionLayoutPanel.GetColumn(source);

            if (col == OperatorColumn)
            {
                dest.SelectedIndexChanged += new EventHandler(this.OperatorChanged);
            }
            dest.Size = source.Size;
            dest.MinimumSize = source.MinimumSize;
            dest.MaximumSize = source.MaximumSize;
            dest.Margin = this.GetMargin(source);
            dest.Dock = source.Dock;

            dest.Properties.Assign(source.Properties);
            dest.Parent = this.conditionLayoutPanel;
            dest.Enabled = (col != ValueColumn);
            dest.Name = source.Name + this.conditionLayoutPanel.RowCount.ToString();

            // A new join box starts with row 0's current and/or choice.
            if (col == AndOrColumn)
            {
                dest.SelectedIndex = source.SelectedIndex;
            }

            return dest;
        }

        private BrariVanButton CloneButton(BrariVanButton source)
        {
            BrariVanButton dest = new BrariVanButton();

            dest.Text = source.Text;
            dest.Click += new EventHandler(this.DeleteRowClick);

            dest.Size = source.Size;
            dest.MinimumSize = source.MinimumSize;
            dest.MaximumSize = source.MaximumSize;
            dest.Margin = this.GetMargin(source);
            dest.Dock = source.Dock;

            dest.Parent = this.conditionLayoutPanel;
            dest.Name = source.Name + this.conditionLayoutPanel.RowCount.ToString();

            return dest;
        }

        /// <summary>
        /// The source must still be in the panel so that its column can be found. The join column,
        /// the delete column and any other column all get _remainingColumnMargin.
        /// </summary>
        private Padding GetMargin(Control source)
        {
            int col = this.conditionLayoutPanel.GetColumn(source);

            switch (col)
            {
                case FieldColumn: return this._fieldColumnMargin;
                case OperatorColumn: return this._operatorColumnMargin;
                case ValueColumn: return this._valueColumnMargin;
                default: return this._remainingColumnMargin;
            }
        }

        /// <summary>
        /// Closes the gap left by RemoveRowControls. When the last row is deleted, only the and/or
        /// button moves up, into the cell whose join box was removed. Otherwise every control below
        /// currentRow moves up one row, and the button moves with it.
        /// </summary>
        private void MoveRowsUp(int currentRow, int lastRow)
        {
            if (currentRow == lastRow)
            {
                TableLayoutPanelCellPosition cellPostion = new TableLayoutPanelCellPosition(AndOrColumn, (lastRow - 1));
                this.conditionLayoutPanel.SetCellPosition(this.andOrButton, cellPostion);
            }
            else
            {
                for (int y = currentRow; y < this.conditionLayoutPanel.RowCount; y++)
                {
                    for (int x = 0; x < this.conditionLayoutPanel.ColumnCount; x++)
                    {
                        Control control = this.conditionLayoutPanel.GetControlFromPosition(x, y + 1);
                        if (control != null)
                        {
                            TableLayoutPanelCellPosition cellPostion = new TableLayoutPanelCellPosition(x, y);
                            this.conditionLayoutPanel.SetCellPosition(control, cellPostion);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In the last row the join cell holds the and/or button, so the join box in the row above
        /// is removed instead and the button is kept for MoveRowsUp. For example, deleting row 2 of
        /// 3 removes the join box at (3, 1).
        /// </summary>
        private void RemoveRowControls(int currentRow)
        {
            for (int x = 0; x < this.conditionLayoutPanel.ColumnCount; x++)
            {
                Control control = this.conditionLayoutPanel.GetControlFromPosition(x, currentRow);
                if (control != null)
                {
                    if (control == this.andOrButton)
                    {
                        control = this.conditionLayoutPanel.GetControlFromPosition(x, currentRow - 1);
                    }

                    this.conditionLayoutPanel.Controls.Remove(control);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Numbers controls row by row from left to right and skips empty cells, so indices stay
        /// contiguous. For example, two full rows get 0 to 4 and 5 to 9. Without field lookups the
        /// row 0 operator box gets 0.
        /// </summary>
        public void AdjustTabOrder()
        {
            int currentTabIndex = 0;
            for (int y = 0; y < this.conditionLayoutPanel.RowCount; y++)
            {
                for (int x = 0; x < this.conditionLayoutPanel.ColumnCount; x++)
                {
                    Control control = this.conditionLayoutPanel.GetControlFromPosition(x, y);
                    if (control != null)
                    {
                        control.TabIndex = currentTabIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Layout stays suspended until every cell of the new row is filled, and the finally block
        /// resumes it even if a clone throws.
        /// </summary>
        public void AddRow()
        {
            this.conditionLayoutPanel.SuspendLayout();
            try
            {
                this.conditionLayoutPanel.RowCount += 1;
                this.conditionLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                // Going from 2 to 3 rows gives lastRow 2.
                int lastRow = (this.conditionLayoutPanel.RowCount - 1);

                if (this.FilterMultipleFields)
                {
                    BrariVanLookUpEdit source = (BrariVanLookUpEdit)this.conditionLayoutPanel.GetControlFromPosition(FieldColumn, 0);
                    this.conditionLayoutPanel.Controls.Add(this.CloneLookUpEdit(source), FieldColumn, lastRow);
                }

                ComboBoxEdit franchisee = (BrariVanComboBoxEdit)this.conditionLayoutPanel.GetControlFromPosition(OperatorColumn, 0);
                this.conditionLayoutPanel.Controls.Add(this.CloneComboBox(franchisee), OperatorColumn, lastRow);

                franchisee = (ComboBoxEdit)this.conditionLayoutPanel.GetControlFromPosition(ValueColumn, 0);
                this.conditionLayoutPanel.Controls.Add(this.CloneComboBox(franchisee), ValueColumn, lastRow);

                // The button moves down first, which frees its old cell (3, lastRow - 1) for the
                // new join box linking the previous row to the new one.
                TableLayoutPanelCellPosition cellPostion = new TableLayoutPanelCellPosition(AndOrColumn, lastRow);
                this.conditionLayoutPanel.SetCellPosition(this.andOrButton, cellPostion);

                franchisee = (ComboBoxEdit)this.conditionLayoutPanel.GetControlFromPosition(AndOrColumn, 0);
                this.conditionLayoutPanel.Controls.Add(this.CloneComboBox(franchisee), AndOrColumn, lastRow - 1);

                BrariVanButton addDelete = (BrariVanButton)this.conditionLayoutPanel.GetControlFromPosition(DeleteColumn, 0);
                this.conditionLayoutPanel.Controls.Add(this.CloneButton(addDelete), DeleteColumn, lastRow);

                this.AdjustTabOrder();

                this.RaiseRowAdded();
            }
            finally
            {
                this.conditionLayoutPanel.ResumeLayout();
                this.conditionLayoutPanel.PerformLayout();
            }
        }

        /// <summary>
        /// Removes the row only when more than two rows exist. With two rows, deleting row 0 first
        /// copies row 1's entries up, and then row 1 is cleared. Either way row 0 keeps the
        /// remaining condition and row 1 ends up blank.
        /// </summary>
        public void DeleteRow(int currentRow)
        {
            int lastRow = (this.conditionLayoutPanel.RowCount - 1);

            this.conditionLayoutPanel.SuspendLayout();
            try
            {
                if (this.conditionLayoutPanel.RowCount > 2)
                {
                    this.RemoveRowControls(currentRow);
                    this.MoveRowsUp(currentRow, lastRow);
                    this.conditionLayoutPanel.RowCount -= 1;
                }

                else
                {
                    if (currentRow == 0)
                    {
                        // The field is set before the value because its change runs FieldChanged,
                        // which clears and refills the value box's items and would drop a
                        // selection made earlier.
                        if (this.FilterMultipleFields)
                        {
                            this.ConditionField(0).EditValue = this.ConditionField(lastRow).EditValue;
                        }
                        this.ConditionValue(0).SelectedIndex = this.ConditionValue(lastRow).SelectedIndex;
                        this.ConditionValue(0).Text = this.ConditionValue(lastRow).Text;
                        // The operator is set last, so when its index changes OperatorChanged sets
                        // the value box's enabled state from the copied operator. It also clears
                        // the box's text for a blank, non-blank or missing operator.
                        this.ConditionOperator(0).SelectedIndex = this.ConditionOperator(lastRow).SelectedIndex;
                    }
                    if (this.FilterMultipleFields)
                    {
                        this.ConditionField(lastRow).EditValue = null;
                    }
                    this.ConditionValue(lastRow).SelectedIndex = -1;
                    this.ConditionValue(lastRow).Text = string.Empty;
                    // With no operator selected, OperatorChanged (when it fires) disables the
                    // cleared value box.
                    this.ConditionOperator(lastRow).SelectedIndex = -1;
                }

                this.AdjustTabOrder();
                this.RaiseRowDeleted();
            }
            finally
            {
                this.conditionLayoutPanel.ResumeLayout();
                this.conditionLayoutPanel.PerformLayout();
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The value box in the sender's row is enabled only when an operator is selected that is
        /// neither ExpressionHelper.Blanks nor ExpressionHelper.NonBlanks. A disabled value box has
        /// its text cleared.
        /// </summary>
        private void OperatorChanged(object sender, System.EventArgs e)
        {
            BrariVanComboBoxEdit operatorBox = sender as BrariVanComboBoxEdit;
            int currentRow = this.conditionLayoutPanel.GetRow(operatorBox);
            Control conditionValue = this.conditionLayoutPanel.GetControlFromPosition(ValueColumn, currentRow);

            bool conditionOperatorValidate = (operatorBox.SelectedItem != ExpressionHelper.Blanks) && (operatorBox.SelectedItem != ExpressionHelper.NonBlanks);
            conditionValue.Enabled = ((operatorBox.SelectedItem != null) ? conditionOperatorValidate : false);
            if (!conditionValue.Enabled)
            {
                conditionValue.Text = string.Empty;
            }
        }

        /// <summary>
        /// Draws an image item as its image alone, centred horizontally and one pixel below the top
        /// of its bounds. For example, bounds 157 wide and a 16-pixel image give an x offset of 78
        /// - 8 = 70. Setting Handled skips the default drawing.
        /// </summary>
        private void ValueDrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            if (e.Item != null)
            {
                ImageComboBoxItem imageComboBoxItem = (ImageComboBoxItem)e.Item;
                Rectangle r = e.Bounds;
                r.Inflate(-1, -1);

                BaseListBoxViewInfo viewInfo;
                if (e.State == DrawItemState.Selected)
                {
                    // Change brush
                    PopupListBoxForm popupListBoxForm = ((sender as IPopupControl).PopupWindow as PopupListBoxForm);
                    // The highlight colour comes from the popup list box's ViewInfo property,
                    // which is read by reflection with NonPublic binding flags.
                    PropertyInfo propertyInfo = popupListBoxForm.ListBox.GetType().GetProperty("ViewInfo",
                        BindingFlags.Instance | BindingFlags.NonPublic,
                        null, typeof(BaseListBoxViewInfo), new Type[0], null);
                    viewInfo = propertyInfo.GetValue(popupListBoxForm.ListBox, null) as BaseListBoxViewInfo;
                    Brush brush = e.Cache.GetSolidBrush(viewInfo.GetHighlightColor());
                    e.Graphics.FillRectangle(brush, e.Bounds);
                }
                else
                {
                    e.Appearance.DrawBackground(e.Cache, e.Bounds);
                }

                // ImageIndex must be a valid index into the editor's SmallImages list.
                Image image = ((ImageComboBoxEdit)sender).Properties.SmallImages.Images[imageComboBoxItem.ImageIndex];
                e.Graphics.DrawImageUnscaled(image, e.Bounds.X + (e.Bounds.Width / 2 - image.Width / 2), e.Bounds.Y + 1);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Refills the value box in the sender's row with the list FieldValues holds under the
        /// selected field item. No selection, no entry, or an entry that is not an IList leaves the
        /// box empty. The lookup key is the selected data-source item, so it must equal the key
        /// passed to SetValues(object, IList).
        /// </summary>
        private void FieldChanged(object sender, System.EventArgs e)
        {
            BrariVanLookUpEdit fieldComboBox = sender as BrariVanLookUpEdit;
            int currentRow = this.conditionLayoutPanel.GetRow(fieldComboBox);
            ComboBoxEdit valueComboBox = this.conditionLayoutPanel.GetControlFromPosition(ValueColumn, currentRow) as ComboBoxEdit;

            IList valueList = ((fieldComboBox.SelectedItem == null) ? null : this.FieldValues[fieldComboBox.SelectedItem]) as IList;
            valueComboBox.Properties.Items.Clear();
            if (valueList != null)
            {
                valueComboBox.Properties.Items.AddRange(valueList);
            }
        }

        private void AddRowClick(object sender, System.EventArgs e)
        {
            this.AddRow();
        }

        /// <summary>
        /// The row comes from the clicked button's current cell, so it stays correct after earlier
        /// deletions have shifted rows.
        /// </summary>
        private void DeleteRowClick(object sender, System.EventArgs e)
        {
            this.DeleteRow(this.conditionLayoutPanel.GetRow((sender as Control)));
        }

        private void RaiseRowDeleted()
        {
            // The delegate is copied first so that the null check and the call use the same
            // invocation list.
            EventHandler rowDeleted = RowDeleted;
            if (rowDeleted != null)
            {
                rowDeleted(this, System.EventArgs.Empty);
            }
        }

        private void RaiseRowAdded()
        {
            EventHandler rowAdded = RowAdded;
            if (rowAdded != null)
            {
                rowAdded(this, System.EventArgs.Empty);
            }
        }

        #endregion

        #region ExtendedGetters

        /// <summary>
        /// Forces the lookup's editor settings to initialize before returning it.
        /// FilterMultipleFields must be true; otherwise the field cells are empty and the call on
        /// the null result throws.
        /// </summary>
        public BrariVanLookUpEdit ConditionField(int row)
        {
            BrariVanLookUpEdit lookListItem = this.conditionLayoutPanel.GetControlFromPosition(FieldColumn, row) as BrariVanLookUpEdit;
            lookListItem.Properties.ForceInitialize();
            return lookListItem;
        }

        public BrariVanComboBoxEdit ConditionOperator(int row)
        {
            BrariVanComboBoxEdit conditionOperator =
                this.conditionLayoutPanel.GetControlFromPosition(OperatorColumn, row) as BrariVanComboBoxEdit;
            return conditionOperator;
        }

        public ComboBoxEdit ConditionValue(int row)
        {
            //
            // ImageComboBoxEdit is a subclass of ComboBoxEdit so we can
            // use a single expression to execute a dynamic cast
            //
            ComboBoxEdit conditionValue =
                this.conditionLayoutPanel.GetControlFromPosition(ValueColumn, row) as ComboBoxEdit;
            return conditionValue;
        }

        /// <summary>
        /// Returns null for the last row, because its join cell holds the and/or button rather than
        /// a combo.
        /// </summary>
        public BrariVanComboBoxEdit ConditionLinkOperator(int row)
        {
            BrariVanComboBoxEdit conditionLinkOperator =
                this.conditionLayoutPanel.GetControlFromPosition(AndOrColumn, row) as BrariVanComboBoxEdit;
            return conditionLinkOperator;
        }

        #endregion

        #region ExtendedSetters

        /// <summary>
        /// Binds only the two designer lookups. AddRow copies row 0's binding when it clones, so
        /// rows added before this call keep their old settings.
        /// </summary>
        public void SetFields(IList fields, string displayMember, string valueMember)
        {
            this.fieldComboBox1.Properties.DataSource = fields;
            this.fieldComboBox1.Properties.DisplayMember = displayMember;
            this.fieldComboBox1.Properties.ValueMember = valueMember;

            this.fieldComboBox2.Properties.DataSource = fields;
            this.fieldComboBox2.Properties.DisplayMember = displayMember;
            this.fieldComboBox2.Properties.ValueMember = valueMember;
        }

        /// <summary>
        /// Replaces the items in both designer operator boxes, and a null list only clears them.
        /// Added rows copy row 0's items when they are cloned.
        /// </summary>
        public void SetConditionOperators(IList operators)
        {
            this.operatorComboBox1.Properties.Items.Clear();
            this.operatorComboBox2.Properties.Items.Clear();
            if (operators != null)
            {
                this.operatorComboBox1.Properties.Items.AddRange(operators);
                this.operatorComboBox2.Properties.Items.AddRange(operators);
            }
        }

        /// <summary>
        /// Only one join box exists at first, because row 1's join cell holds the button. New join
        /// boxes copy its items.
        /// </summary>
        public void SetJoinOperators(IList operators)
        {
            this.andOrComboBox1.Properties.Items.Clear();
            if (operators != null)
            {
                this.andOrComboBox1.Properties.Items.AddRange(operators);
            }
        }

        /// <summary>
        /// A row's items are later replaced whenever its field changes, because FieldChanged
        /// refills them.
        /// </summary>
        public void SetValues(IList values)
        {
            this.valueComboBox1.Properties.Items.Clear();
            this.valueComboBox2.Properties.Items.Clear();
            if (values != null)
            {
                this.valueComboBox1.Properties.Items.AddRange(values);
                this.valueComboBox2.Properties.Items.AddRange(values);
            }
        }

        /// <summary>
        /// Replaces both designer value boxes with image combos set up from the repository, so that
        /// AddRow clones image combos from then on. Each clone is made while its original is still
        /// in the panel so that GetMargin finds the value column, and row 0 then takes
        /// valueComboBox1's own zero-top margin. A null repository changes nothing.
        /// </summary>
        public void SetImageRepository(RepositoryItemImageComboBox repository)
        {
            if (repository != null)
            {
                ImageComboBoxEdit dest = this.CloneImageComboEdit(this.valueComboBox1);
                this.conditionLayoutPanel.Controls.Remove(this.valueComboBox1);
                dest.Anchor = this.valueComboBox1.Anchor;
                dest.Properties.Assign(repository);
                dest.Margin = this.valueComboBox1.Margin;
                dest.DrawItem += new ListBoxDrawItemEventHandler(this.ValueDrawItem);
                this.conditionLayoutPanel.Controls.Add(dest, ValueColumn, 0);

                ImageComboBoxEdit dest1 = this.CloneImageComboEdit(this.valueComboBox2);
                this.conditionLayoutPanel.Controls.Remove(this.valueComboBox2);
                dest1.Anchor = this.valueComboBox2.Anchor;
                dest1.Properties.Assign(repository);
                dest1.DrawItem += new ListBoxDrawItemEventHandler(this.ValueDrawItem);
                this.conditionLayoutPanel.Controls.Add(dest1, ValueColumn, 1);

                this.AdjustTabOrder();
            }
            
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException if the field is already a key, so each field can
        /// be registered only once.
        /// </summary>
        public void SetValues(object field, IList values)
        {
            this.FieldValues.Add(field, values);
        }

        #endregion
    }
}
