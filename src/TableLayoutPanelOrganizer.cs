/*
 * Rewrites one TableLayoutPanel at design time. The caller sets TargetTableLayoutPanel and
 * IsSettingTabIndexes, then calls FormatTableLayoutPanel, which runs the steps in a fixed order
 * between SuspendLayout and ResumeLayout. Cell addresses are normalised first, because the row,
 * margin and tab-index steps read positions back from the panel. Columns become equal percentages,
 * rows become percent, auto-size or fixed according to what they hold, each child is docked or
 * anchored and given margins, and tab order follows row-by-row reading order. With no target
 * assigned, every step does nothing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    internal class TableLayoutPanelOrganizer
    {
        private const string EmptyString = "";
        private TableLayoutPanel _tableLayoutPanel;
        private bool _isSettingTabIndexes = true;

        [Browsable(true)]
        public bool IsSettingTabIndexes
        {
            get
            {
                return _isSettingTabIndexes;
            }

            set
            {
                _isSettingTabIndexes = value;
            }
        }

        [Browsable(true)]
        public TableLayoutPanel TargetTableLayoutPanel
        {
            get
            {
                return _tableLayoutPanel;
            }

            set
            {
                _tableLayoutPanel = value;
            }
        }

        /// <summary>
        /// Every step checks this, so a call with no target is a no-op rather than a null
        /// dereference.
        /// </summary>
        private bool HasTableLayoutPanelAssigned
        {
            get
            {
                return _tableLayoutPanel != null;
            }
        }

        #region Constructors

        public TableLayoutPanelOrganizer()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Order matters: column widths and row styles depend on RowCount and the cell addresses
        /// written just before them, and tab indexes are numbered from the same addresses.
        /// </summary>
        public void FormatTableLayoutPanel()
        {
            if (HasTableLayoutPanelAssigned)
            {
                _tableLayoutPanel.SuspendLayout();
                SetAutoSizeProperties();
                FixTableLayoutPanelControlCellAddresses();
                SetColumnWidths();
                SetRowHeights();
                FormatTableLayoutPanelControls();
                SetTableLayoutPanelControlTabIndexing();
                _tableLayoutPanel.ResumeLayout(true);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// AutoSize is switched off. AutoSizeMode is set to GrowOnly first, which only takes effect
        /// if AutoSize is turned on again.
        /// </summary>
        private void SetAutoSizeProperties()
        {
            if (HasTableLayoutPanelAssigned)
            {
                _tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowOnly;
                _tableLayoutPanel.AutoSize = false;
            }
        }

        private void SetColumnWidths()
        {
            if (HasTableLayoutPanelAssigned)
            {
                // Integer division: 100 / 3 gives 33, so three columns get 33 percent each.
                // Percent columns share the space in proportion to their values, so equal values
                // still split it evenly.
                float critDogRatio = (100 / _tableLayoutPanel.ColumnCount);
                _tableLayoutPanel.ColumnStyles.Clear();
                for (int i = 0; i < _tableLayoutPanel.ColumnCount; i++)
                {
                    _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, critDogRatio));
                }
            }
        }

        private void SetRowHeights()
        {
            if (HasTableLayoutPanelAssigned)
            {
                // Row styles are rebuilt from scratch, one per row, while the stretchable rows are
                // counted for the final adjustment.
                _tableLayoutPanel.RowStyles.Clear();
                int verticallyStretchableRowCount = 0;
                for (int rowIndex = 0; rowIndex < _tableLayoutPanel.RowCount; rowIndex++)
                {
                    DetermineAndSetRowStyle(rowIndex, ref verticallyStretchableRowCount);
                }
                AdjustHeightValuesOfVerticallyStretchableRows(verticallyStretchableRowCount);
            }
        }

        /// <summary>
        /// Scans every column of the row. Empty cells and controls whose span ends on a later row
        /// are ignored, so a tall control is judged only on its last spanned row.
        /// </summary>
        private void DetermineAndSetRowStyle(int rowIndex, ref int verticallyStretchableRowCount)
        {
            bool rowHasControls = false;
            bool rowHasStretchableControls = false;

            for (int columnIndex = 0; columnIndex < _tableLayoutPanel.ColumnCount; columnIndex++)
            {
                Control control = _tableLayoutPanel.GetControlFromPosition(columnIndex, rowIndex);
                if (control == null || IsSkippingOverControlWithRowSpan(rowIndex, control))
                {
                    continue;
                }
                    
                if (!rowHasControls)
                {
                    rowHasControls = true;
                }
                if (!rowHasStretchableControls && IsControlVerticallyStretchable(control))
                {
                    rowHasStretchableControls = true;
                }
            }

            AddRowStyleToTableLayoutPanel(ref verticallyStretchableRowCount, rowHasControls, rowHasStretchableControls);
        }

        private bool IsSkippingOverControlWithRowSpan(int currentRowIndex, Control control)
        {
            return TableLayoutOrganizerHelper.IsSkippingOverControlWithRowSpan(currentRowIndex, control, _tableLayoutPanel);
        }

        /// <summary>
        /// A row holding a stretchable control gets Percent 100 and is counted. Other occupied rows
        /// auto-size, and empty rows get the fixed minimum height of 20 pixels.
        /// </summary>
        private void AddRowStyleToTableLayoutPanel(ref int verticallyStretchableRowCount, bool rowHasControls, bool rowHasStretchableControls)
        {
            if (rowHasControls)
            {
                if (rowHasStretchableControls)
                {
                    _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                    verticallyStretchableRowCount++;
                }
                else
                {
                    _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                }
            }
            else
            {
                _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, TableLayoutOrganizerConfiguration.MinimumRowHeight));
            }
        }

        /// <summary>
        /// With more than one stretchable row, each percent row is set to 100 divided by the count,
        /// using integer division: three rows get 33 each. A single stretchable row keeps its 100.
        /// </summary>
        private void AdjustHeightValuesOfVerticallyStretchableRows(int verticallyStretchableRowCount)
        {
            // since we have one or more rows containing controls set to SizeType.Percent (vertically stretchable),
            // we need to make sure their values appropriately fill the entire table panel available space
            if (verticallyStretchableRowCount > 1)
            {
                float percentHeight = (100 / verticallyStretchableRowCount);
                foreach (RowStyle rowStyle in _tableLayoutPanel.RowStyles)
                {
                    if (rowStyle.SizeType == SizeType.Percent)
                    {
                        rowStyle.Height = percentHeight;
                    }
                }
            }
        }

        private bool IsControlVerticallyStretchable(Control control)
        {
            return TableLayoutOrganizerHelper.IsControlVerticallyStretchable(control);
        }

        /// <summary>
        /// Walks every cell row by row, left to right. The first time a control is met, its column
        /// and row are set to that cell. A spanning control is first met at its top-left cell, so
        /// that cell becomes its address.
        /// </summary>
        private void FixTableLayoutPanelControlCellAddresses()
        {
            if (HasTableLayoutPanelAssigned)
            {
                // Remembering processed controls stops a spanning control from being readdressed
                // from the later cells it covers.
                ArrayList processedControls = new ArrayList(_tableLayoutPanel.Controls.Count);
                // We have to set the RowCount to the number of row heights because it is likely that RowCount
                // will not be equal to row heights.
                int rowCount = _tableLayoutPanel.GetRowHeights().Length;
                if (_tableLayoutPanel.RowCount != rowCount)
                {
                    _tableLayoutPanel.RowCount = rowCount;
                }
                for (int rowIndex = 0; rowIndex < _tableLayoutPanel.RowCount; rowIndex++)
                {
                    for (int columnIndex = 0; columnIndex < _tableLayoutPanel.ColumnCount; columnIndex++)
                    {
                        Control control = _tableLayoutPanel.GetControlFromPosition(columnIndex, rowIndex);
                        if (control != null && !processedControls.Contains(control))
                        {
                            processedControls.Add(control);

                            int controlColumnAddress = _tableLayoutPanel.GetColumn(control);
                            int controlRowAddress = _tableLayoutPanel.GetRow(control);

                            if (controlColumnAddress != columnIndex)
                            {
                                _tableLayoutPanel.SetColumn(control, columnIndex);
                            }
                            if (controlRowAddress != rowIndex)
                            {
                                _tableLayoutPanel.SetRow(control, rowIndex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Numbers TabIndex from 0 in reading order, row by row and left to right, giving a
        /// spanning control one number at its first cell. Example: a 2x2 panel with A in column 0
        /// row 0, B in column 1 row 0 and C spanning both columns of row 1 gives A 0, B 1 and C 2.
        /// </summary>
        private void SetTableLayoutPanelControlTabIndexing()
        {
            if (!IsSettingTabIndexes)
            {
                return;
            }

            if (HasTableLayoutPanelAssigned)
            {
                int controlTabIndex = 0;
                ArrayList processedControls = new ArrayList(_tableLayoutPanel.Controls.Count);
                for (int rowIndex = 0; rowIndex < _tableLayoutPanel.RowCount; rowIndex++)
                {
                    for (int columnIndex = 0; columnIndex < _tableLayoutPanel.ColumnCount; columnIndex++)
                    {
                        Control control = _tableLayoutPanel.GetControlFromPosition(columnIndex, rowIndex);
                        if (control != null && !processedControls.Contains(control))
                        {
                            processedControls.Add(control);
                            control.TabIndex = controlTabIndex;
                            controlTabIndex++;
                        }
                    }
                }
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Visits the Controls collection rather than the cells, so every child is handled exactly
        /// once, including one that spans several cells.
        /// </summary>
        public void FormatTableLayoutPanelControls()
        {
            if (HasTableLayoutPanelAssigned)
            {
                foreach (Control control in _tableLayoutPanel.Controls)
                {
                    AnchorOrDockTableLayoutPanelControl(control);
                    SetTableLayoutPanelControlMargins(control);
                    // The text of each BrariVanLabeledTextBox is set to the empty string.
                    if (control is BrariVanLabeledTextBox)
                    {
                        control.Text = EmptyString;
                    }
                }
            }
        }

        /// <summary>
        /// Containers and stretchable types fill their cell. Labels are anchored to the bottom and
        /// stretch across, buttons sit at the bottom left, and everything else is anchored to the
        /// top and stretches across. The ContainerControl test comes first, so it takes precedence
        /// over the type-name list.
        /// </summary>
        private static void AnchorOrDockTableLayoutPanelControl(Control control)
        {
            if (control is ContainerControl)
            {
                control.Dock = DockStyle.Fill;
            }
            else if (TableLayoutOrganizerHelper.IsControlVerticallyStretchable(control))
            {
                //We want the following controls to expand vertically (even if in a non-expanding column
                //in a table panel) when a form is resized: 
                //BrariVanMemo, BrariVanRichTextBox, BrariVanListBox, BrariVanTabControlPair, TreeList, and GridControl
                control.Dock = DockStyle.Fill;
            }
            else
            {
                if (control is Label)
                {
                    control.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                }
                else if (control is Button)
                {
                    control.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                }
                else
                {
                    control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                }
            }
        }

        /// <summary>
        /// Builds a fresh margin starting from zero. The gap arithmetic uses the panel's current
        /// width: columnRightMargin is each column's share of the total gap, and columnLeftMargin
        /// is the rest of one gap. Example: width 600, 3 columns and a gap of 30 give a column
        /// width of 200 and breathing room of (600 - 60) / 3 = 180, so the right margin is 20 and
        /// the left margin 10.
        /// </summary>
        private void SetTableLayoutPanelControlMargins(Control control)
        {
            Padding controlMargin = new Padding(0);
            int controlColumn = _tableLayoutPanel.GetColumn(control);
            int controlRow = _tableLayoutPanel.GetRow(control);
            int controlColumnSpan = _tableLayoutPanel.GetColumnSpan(control);
            // A control counts as rightmost when its span reaches the last column. Example: column
            // 1 with span 2 in a 3-column panel.
            bool controlExtendsToRightmostColumn = controlColumn + controlColumnSpan >= _tableLayoutPanel.ColumnCount;
            bool controlNotInTopmostRow = controlRow > 0;
            bool controlNotInLeftmostColumn = controlColumn > 0;
            bool controlNotInRightmostColumn = controlExtendsToRightmostColumn == false;
            int horizontalSpaceBetweenControls = TableLayoutOrganizerConfiguration.HorizontalSpaceBetweenControls;
            int columnTotalWidth = _tableLayoutPanel.Width / _tableLayoutPanel.ColumnCount;
            int columnTotalSpaceBetweenControls = horizontalSpaceBetweenControls * (_tableLayoutPanel.ColumnCount - 1);
            int columnBreathingRoom = (_tableLayoutPanel.Width - columnTotalSpaceBetweenControls) / _tableLayoutPanel.ColumnCount;
            int columnRightMargin = columnTotalWidth - columnBreathingRoom;
            int columnLeftMargin = horizontalSpaceBetweenControls - columnRightMargin;

            // For labeled controls that reserve icon space, 20 more is taken off the right margin.
            // Any shortfall comes out of the left margin, and both are floored at 0. Example: a
            // right margin of 10 becomes -10, so the left margin of 10 drops to 0 and the right
            // margin is set to 0.
            if ((control is BrariVanLabeledControl) && (((BrariVanLabeledControl)control).HasPaddingForErrorIcon))
            {
                // When dealing with the following BrariVanLabeled*** controls,
                // shrink the width of the control and push it towards the left
                // to make space for the error icon padding.
                columnRightMargin = columnRightMargin - TableLayoutOrganizerConfiguration.RightColumnPaddingForErrorIcon;
                if (columnRightMargin < 0)
                {
                    columnLeftMargin = columnLeftMargin + columnRightMargin;
                    columnRightMargin = 0;
                    if (columnLeftMargin < 0)
                    {
                        columnLeftMargin = 0;
                    }
                }
            }
            // Only controls beyond the first column get the left margin.
            if (controlNotInLeftmostColumn)
            {
                controlMargin.Left = columnLeftMargin;
            }

            // In inner columns, only controls that may show an error icon get the computed right
            // margin; all others keep 0.
            if (controlNotInRightmostColumn)
            {
                if (ControlRequiresRightPaddingForErrorIcon(control))
                {
                    controlMargin.Right = columnRightMargin;
                }
            }
            else
            {
                // In the rightmost column, a labeled control with icon space gets no right margin
                // and one without gets 5. Other controls get 20 or 5, depending on whether their
                // type may show an icon.
                if (control is BrariVanLabeledControl)
                {
                    // All the BrariVanLabeled*** controls have padding built in for ErrorProviders.
                    // because all the BrariVanLabeled*** controls are painted in the Form.Paint event
                    if (!((BrariVanLabeledControl)control).HasPaddingForErrorIcon)
                    {
                        controlMargin.Right = TableLayoutOrganizerConfiguration.RightColumnPaddingWithoutErrorIcon;
                    }
                }
                else
                {
                    if (ControlRequiresRightPaddingForErrorIcon(control))
                    {
                        controlMargin.Right = TableLayoutOrganizerConfiguration.RightColumnPaddingForErrorIcon;
                    }
                    else
                    {
                        // A right margin must be applied in order to keep the control
                        // from overlapping with the dialogs boundaries.
                        controlMargin.Right = TableLayoutOrganizerConfiguration.RightColumnPaddingWithoutErrorIcon;
                    }
                }
            }
            
            // Every row but the first gets a top margin of 10; row 0 keeps 0.
            if (controlNotInTopmostRow)
            {
                controlMargin.Top = TableLayoutOrganizerConfiguration.ControlTopMargin;
            }

            control.Margin = controlMargin;
        }

        private bool ControlRequiresRightPaddingForErrorIcon(Control control)
        {
            return !IsControlWithoutValidator(control);
        }

        /// <summary>
        /// A labeled control decides by its own HasPaddingForErrorIcon. Any other control is
        /// matched by exact type name against ControlsWithoutValidators, so an unlisted type is
        /// treated as one that may show an error icon.
        /// </summary>
        private bool IsControlWithoutValidator(Control control)
        {
            bool result = false;
            if (control is BrariVanLabeledControl)
            {
                BrariVanLabeledControl labeledControl = control as BrariVanLabeledControl;
                if (!labeledControl.HasPaddingForErrorIcon)
                {
                    result = true;
                }
            }
            else
            {
                foreach (string controlWithoutValidator in TableLayoutOrganizerConfiguration.ControlsWithoutValidators)
                {
                    if (control.GetType().Name.Equals(controlWithoutValidator))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        #endregion
    }
}
