/*
 * Provides a modal dialog that edits one style format condition for a grid view. Execute fills the
 * column, font-style and operator lists, copies an existing condition into the controls (or
 * creates a new BrariVanStyleFormatCondition when given null), shows the form and reports whether
 * it closed with OK. The operator list comes from the nested FormatConditions, whose entries 0 and
 * 1 both map to FormatConditionEnum.None and stand for blank and non-blank tests, so the code
 * tests combo positions 0 and 1 throughout. Only the accept handler writes the controls back into
 * the condition object that StyleCondition exposes to the caller.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Localization;

#endregion

namespace BrariVan.Application.Framework.WinForms
{
	public class FormatRuleDialog : BrariVanForm
	{
		#region Members
		/// <summary>
		/// True while Execute fills the controls; DrawSampleCell returns early meanwhile, so change
		/// events raised during loading do not redraw and one redraw follows once loading ends.
		/// </summary>
		private bool _isLoading = false;
		private BrariVanGridView _activeView;
		/// <summary>
		/// Operators in a fixed order that conditionComboBox copies, so a combo index is also an
		/// index into this list.
		/// </summary>
		private FormatConditions _formatConditions;
		private StyleFormatCondition _styleCondition;
		/// <summary>
		/// Index of the column whose values are loaded in the value combos, -1 for a new rule;
		/// columnNameComboBox_Leave compares against it to reload only after a real change.
		/// </summary>
		private int _selectedIndex;
		/// <summary>
		/// String forms of the starting values, "" when the condition or value is null; the cancel
		/// handler writes them back because CaptureExistingFormatRule clears Value1 for blank
		/// tests.
		/// </summary>
		private string _originalValue1;
		private string _originalValue2;
		/// <summary>
		/// Font now shown in the sample box; DrawSampleCell disposes the previous one only after
		/// assigning its replacement.
		/// </summary>
		private Font _sampleFont;
		#endregion

		#region Controls
		private BrariVanGroupBox criteriaGroupBox;
		private DialogButtonBar formatRuleButtonBar;
		private System.Windows.Forms.TableLayoutPanel topLayoutPanel;
		private BrariVanLabeledComboBox columnNameComboBox;
		private BrariVanLabeledComboBox textStyleComboBox;
		private BrariVanCheckBox applyToRowCheckBox;
		private TableLayoutOrganizer tableLayoutOrganizer1;
		private BrariVanGroupBox cellGroupBox;
		private BrariVanLabeledTextBox ruleNameTextBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private BrariVanComboBox conditionComboBox;
		private BrariVanComboBox value1ComboBox;
		private BrariVanComboBox value2ComboBox;
		private System.Windows.Forms.TableLayoutPanel cellLayoutPanel;
		private BrariVanLabeledTextBox sampleTextbox;
		private BrariVanLabeledColorPicker cellColorPicker;
		private BrariVanLabeledColorPicker textColorPicker;
		private System.ComponentModel.IContainer components;
		#endregion
		
		#region Constructor
		///<summary>
		///Cutom contructors should be avoided to allow VS Designer support. If you want to add custom logic to form.It
		///should be added to OnLoad. If you need to pass in a parameter you a public prop\erty.
		///</summary>
		public FormatRuleDialog()
		{					
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Built once per dialog; LoadOperators copies its names into conditionComboBox in this
			// same order.
			_formatConditions = new FormatConditions();
		}
		#endregion

		#region Properties
		public StyleFormatCondition StyleCondition
		{
			get{return _styleCondition;}
			set{ _styleCondition = value; }
		}
		#endregion

		#region API Methods
		/// <summary>
		/// Returns true only when the form closes with DialogResult.OK; the edited rule is read
		/// back through StyleCondition, since a null input is replaced by a new object.
		/// </summary>
		public bool Execute(BrariVanGridView view, StyleFormatCondition styleCondition)
		{

			_activeView = view;
			_isLoading = true;

			StyleCondition = styleCondition;
			
			_originalValue1 = styleCondition != null && styleCondition.Value1 != null ? styleCondition.Value1.ToString() : "";
			_originalValue2 = styleCondition != null && styleCondition.Value2 != null ? styleCondition.Value2.ToString() : "";
			
			// Columns and operators must be loaded before CaptureExistingFormatRule, which selects
			// items in those combos by index and by object.
			LoadAvailableColumns(view);		//Load columns into column combo box
			LoadAvailableStyles();			//Load styles into style combo box	
			LoadOperators();				//Load available condition operators
			CaptureExistingFormatRule();	//Setup starting point for this dialog.

			_isLoading = false;

			// Runs after _isLoading is cleared, so this is the first sample drawn.
			DrawSampleCell();

			ActiveControl = ruleNameTextBox;
			
			// Handlers are attached only while the modal form is shown and detached once
			// ShowDialog returns; removal with a new delegate works because delegates compare
			// equal by target and method.
			cellColorPicker.ColorEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(ColorEdit_EditValueChanging);
			textColorPicker.ColorEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(ColorEdit_EditValueChanging);

			DialogResult result = this.ShowDialog();

			cellColorPicker.ColorEdit.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(ColorEdit_EditValueChanging);
			textColorPicker.ColorEdit.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(ColorEdit_EditValueChanging);
		
			return result == DialogResult.OK;
		}

		#endregion

		#region Helpers
		/// <summary>
		/// Load list of values for specified column.
		/// </summary>
		/// <param name="column">Column to load values for</param>		
		private void LoadValues(BrariVanGridColumn column)
		{
			// BeginUpdate/EndUpdate batch the list changes; the finally block ends updating even
			// if loading the column values throws.
			value1ComboBox.BeginUpdate();
			value2ComboBox.BeginUpdate();

			try
			{
				value1ComboBox.Items.Clear();
				value2ComboBox.Items.Clear();

				// A null column leaves both lists empty; either way both texts are cleared, so
				// values typed for a previous column are dropped.
				if(column!=null)
				{
					object[] filters = _activeView.AvailableColumnValues(column);
					value1ComboBox.Items.AddRange(filters);
					value2ComboBox.Items.AddRange(filters);
				}
				value1ComboBox.Text = "";
				value2ComboBox.Text = "";
			}
			finally
			{
				value1ComboBox.EndUpdate();
				value2ComboBox.EndUpdate();
			}
		}

		private void LoadAvailableStyles()
		{
			// Each defined FontStyle member becomes one item, and CreateFont later turns an item
			// position back into a style.
			Array fontStyles = Enum.GetValues(typeof(FontStyle));
			
			foreach(FontStyle style in fontStyles)
				textStyleComboBox.Items.Add(style);

			// Owner drawing lets ComboBox_DrawItem show each entry in its own style.
			textStyleComboBox.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			textStyleComboBox.ComboBox.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
		}

		/// <summary>
		/// Loads in the list of available condition operators.
		/// </summary>
		private void LoadOperators()
		{
			conditionComboBox.Items.AddRange(_formatConditions.GetLocalizedNames());
		}

		/// <summary>
		/// Gets the current format condition based on current condition selection.
		/// </summary>
		private FormatConditionEnum GetSelectedFormatCondition()
		{
			// No selection yields None, the same value as the blank entries, so callers that need
			// to tell them apart test the index.
			if(conditionComboBox.SelectedIndex == -1)
				return FormatConditionEnum.None;

			return _formatConditions[conditionComboBox.SelectedIndex].FormatConditionValue;
		}

		private int GetFormatConditionIndex(FormatConditionEnum formatCondition)
		{
			// Gives -1 when the value is not in the list.
			return _formatConditions.GetIndexByValue(formatCondition);
		}

		private void LoadAvailableColumns(BrariVanGridView view)
		{
			// Sorting a copy leaves the view's own column order untouched.
			ArrayList columnCollection = new ArrayList(view.Columns);
		
			columnCollection.Sort(new ColumnComparer());
		
			foreach (BrariVanGridColumn column in columnCollection)
			{
				columnNameComboBox.Items.Add(column);
			}
			columnNameComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		private Font CreateFont(int index, Font baseFont)
		{
			FontStyle style = (FontStyle)textStyleComboBox.Items[index];
			return new Font(baseFont, style);
		}
		
		/// <summary>
		/// Captures existing format rule data if exists otherwise
		/// sets up defaults.
		/// </summary>
		private void CaptureExistingFormatRule()
		{
			// A new rule gets defaults: Equal operator, plain control colors, Regular style, and
			// no column loaded (_selectedIndex -1).
			if (_styleCondition == null)
			{
				//No style set to setup defaults
				int indexOfEqualTo = GetFormatConditionIndex(FormatConditionEnum.Equal);
				conditionComboBox.SelectedIndex = indexOfEqualTo;
				
				cellColorPicker.Color = conditionComboBox.BackColor;
				textColorPicker.Color = conditionComboBox.ForeColor;
				
				applyToRowCheckBox.Checked = false;
				textStyleComboBox.SelectedItem = FontStyle.Regular;
	
				//Setup new style format condtion for later use
				_styleCondition = new BrariVanStyleFormatCondition();
				
				//Set it to not find
				_selectedIndex = -1;
			}
			else
			{
				//Setup for Is Blank
				//Setup for Is Not Blank
				if (_styleCondition.Condition == FormatConditionEnum.None)
				{
					// Blank tests are stored as Condition None with a marker in Value1; the Blanks
					// marker selects entry 0 and any other value selects entry 1.
					if (_styleCondition.Value1.Equals(ExpressionHelper.Blanks.Value))
					{
						conditionComboBox.SelectedIndex = 0;
					}
					else
					{
						//Not blanks
						conditionComboBox.SelectedIndex = 1;
					}

					//Clear it out.
					_styleCondition.Value1 = null;
							
					// Blank tests take no value, so the first value box is disabled.
					value1ComboBox.Enabled = false;
				}
				else
				{
					conditionComboBox.SelectedIndex = GetFormatConditionIndex(_styleCondition.Condition);
					value1ComboBox.Enabled = true;
				}

				
				BrariVanGridColumn column = (BrariVanGridColumn)_styleCondition.Column;
				// Only Between and NotBetween use a second value.
				value2ComboBox.Enabled = (_styleCondition.Condition == FormatConditionEnum.Between || _styleCondition.Condition == FormatConditionEnum.NotBetween);

				cellColorPicker.Color = _styleCondition.Appearance.BackColor;
				textColorPicker.Color = _styleCondition.Appearance.ForeColor;
				
				// Selects the list item equal to the font's style; a combined style such as
				// Bold|Italic is not one of the listed members and so matches no item.
				textStyleComboBox.ComboBox.SelectedItem = _styleCondition.Appearance.Font.Style;
				applyToRowCheckBox.Checked = _styleCondition.ApplyToRow;
				// Looking the column up by field name in the active view yields the same object
				// LoadAvailableColumns put in the list, so the selection matches.
				columnNameComboBox.SelectedItem = _activeView.Columns.ColumnByFieldName(column.FieldName);

				// Records the loaded column so leaving the combo unchanged does not reload the
				// values.
				_selectedIndex = columnNameComboBox.SelectedIndex;

				LoadValues(columnNameComboBox.SelectedItem as BrariVanGridColumn);
				
				// Alias filters of the rule's column let stored values be shown by their display
				// text.
				object[] filters = column.AvailableAliasFilters();

				CaptureValue(_styleCondition.Value1, value1ComboBox, filters);
				CaptureValue(_styleCondition.Value2, value2ComboBox, filters);

				ruleNameTextBox.Text = (String)_styleCondition.Tag;
			}
			
			// OK is enabled only while an operator is selected;
			// ConditionSelectionSelectedIndexChanged keeps this in step.
			formatRuleButtonBar.AcceptButton.Enabled = (conditionComboBox.SelectedIndex != -1);							
		}

		/// <summary>
		/// Shows a stored value in a combo: the value's string form is used unless an alias
		/// filter's Value matches it, in which case that filter's Display is shown instead; a null
		/// value leaves the combo text as it is.
		/// </summary>
		private void CaptureValue(Object conditionValue, BrariVanComboBox valueCombo, Object[] aliasedValues)
		{
			if (conditionValue != null)
			{
				valueCombo.Text = conditionValue.ToString();
				
				foreach(AliasedFilter filter in aliasedValues)
				{
					if(filter.Value == conditionValue.ToString())
					{
						valueCombo.Text = filter.Display;
						return;
					}
				}
			}
		}
		
		private void DrawSampleCell()
		{
			if (_isLoading)
				return;

			// Colors come from the pickers' editors and the style from the current style
			// selection, giving a preview of the cell.
			sampleTextbox.TextBox.BackColor = cellColorPicker.ColorEdit.Color;
			sampleTextbox.TextBox.ForeColor = textColorPicker.ColorEdit.Color;
			// The old font is disposed only after the textbox holds the new one, so the control
			// never refers to a disposed font.
			Font previousFont = _sampleFont;
			_sampleFont = CreateFont(textStyleComboBox.SelectedIndex, sampleTextbox.TextBox.Font);
			sampleTextbox.TextBox.Font = _sampleFont;
			if (previousFont != null)
				previousFont.Dispose();
		}

		/// <summary>
		/// Runs after the accept handler has stored both combo texts; when an AliasedFilter item is
		/// selected, its underlying Value replaces the display text, while typed text stays as
		/// stored.
		/// </summary>
		private void CheckForAliasedValues()
		{
			if(value1ComboBox.SelectedIndex!=-1 && value1ComboBox.SelectedItem is AliasedFilter)
				_styleCondition.Value1 = ((AliasedFilter)value1ComboBox.SelectedItem).Value;

			if(value2ComboBox.SelectedIndex!=-1 && value2ComboBox.SelectedItem is AliasedFilter)
				_styleCondition.Value2 = ((AliasedFilter)value2ComboBox.SelectedItem).Value;

		}
		#endregion

		#region EventHandlers
		private void ColorEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// Transparent is refused in either color picker by cancelling the change and showing a
			// localized message; 4854 and 4853 are label ids passed along with fallback text.
			if((Color)e.NewValue == Color.Transparent)
			{
				e.Cancel = true;

                String message = ((BrariVanGridLocalizer)DevExpress.XtraGrid.Localization.GridLocalizer.Active).Localizer.GetLabelLocalized(4854, "Transparent is not a valid color selection");
				String title = ((BrariVanGridLocalizer)DevExpress.XtraGrid.Localization.GridLocalizer.Active).Localizer.GetLabelLocalized(4853, AOM.TDE.ProductName);

				AOM.TDE.ShowDialog(message,title);
			}
		}

		/// <summary>
		/// Shared by the style combo and both color pickers, so any of them refreshes the sample.
		/// </summary>
		private void StyleComboChanged(object sender, System.EventArgs e)
		{
			DrawSampleCell();
		}

		private void ConditionSelectionSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Entries 0 and 1 are the blank and non-blank tests, which need no value.
			if (conditionComboBox.SelectedIndex < 2)
			{
				//Set to Blank or Not Blank
				value2ComboBox.Enabled = false;
				value1ComboBox.Enabled = false;
			}
			else
			{
				FormatConditionEnum selectedFormat = GetSelectedFormatCondition();

				// Between and NotBetween need a lower and an upper value.
				bool checkSecondField = (selectedFormat == FormatConditionEnum.Between || 
										 selectedFormat == FormatConditionEnum.NotBetween);

				value1ComboBox.Enabled = true;
				value2ComboBox.Enabled = checkSecondField;
			}

			// Disabled combos are emptied because the accept handler reads their Text regardless
			// of Enabled.
			if(!value1ComboBox.Enabled)
			{
				value1ComboBox.Text = "";
				value1ComboBox.SelectedIndex = -1;
			}

			if(!value2ComboBox.Enabled)
			{
				value2ComboBox.Text = "";
				value2ComboBox.SelectedIndex = -1;
			}

			formatRuleButtonBar.AcceptButton.Enabled = (conditionComboBox.SelectedIndex != -1);	
		}

		private void columnNameComboBox_Leave(object sender, System.EventArgs e)
		{
			// Reloads the value lists only when focus leaves and the selection changed since the
			// last load; DoEvents lets the wait cursor appear before a possibly slow load and
			// clear afterwards.
			if (columnNameComboBox.SelectedIndex != _selectedIndex)
			{
				UseWaitCursor = true;
				System.Windows.Forms.Application.DoEvents();

				try
				{
					LoadValues(columnNameComboBox.SelectedItem as BrariVanGridColumn);
					_selectedIndex = columnNameComboBox.SelectedIndex;
				}
				finally
				{
					UseWaitCursor = false;
					System.Windows.Forms.Application.DoEvents();
				}
			}
		}

		private void formatRuleButtonBar_AcceptButtonClick(object sender, System.EventArgs e)
		{
            // ValidateChildren runs validation on the child controls; on failure a localized
            // message is shown and DialogResult is not set, so the dialog stays open.
            if (ValidateChildren())
            {
                //Write values to conditions.
                _styleCondition.Tag = ruleNameTextBox.Text;
                _styleCondition.Column = columnNameComboBox.SelectedItem as BrariVanGridColumn;
                // Raw texts are written first; CheckForAliasedValues may replace them, and the
                // blank branch below overwrites Value1.
                _styleCondition.Value1 = value1ComboBox.Text;
                _styleCondition.Value2 = value2ComboBox.Text;

                CheckForAliasedValues();

                _styleCondition.Appearance.BackColor = cellColorPicker.Color;
                _styleCondition.Appearance.ForeColor = textColorPicker.Color;

                // Entries 0 and 1 become Condition None with a marker, e.g. entry 1 sets Value1 to
                // NonBlanks.Value, which CaptureExistingFormatRule maps back to entry 1 next time.
                if (conditionComboBox.SelectedIndex < 2 && conditionComboBox.SelectedIndex > -1)
                {
                    _styleCondition.Condition = FormatConditionEnum.None;

                    if (conditionComboBox.SelectedIndex == 0)
                        _styleCondition.Value1 = ExpressionHelper.Blanks.Value;
                    else
                        _styleCondition.Value1 = ExpressionHelper.NonBlanks.Value;
                }
                else if (conditionComboBox.SelectedIndex == -1)
                {
                    _styleCondition.Condition = FormatConditionEnum.None;
                }
                else
                {
                    _styleCondition.Condition = GetSelectedFormatCondition();
                }

                _styleCondition.ApplyToRow = applyToRowCheckBox.Checked;
                // The new font keeps the existing font's family and size and takes the selected
                // style.
                _styleCondition.Appearance.Font = CreateFont(textStyleComboBox.SelectedIndex, _styleCondition.Appearance.Font);

                // Setting DialogResult closes the modal form, so Execute returns true.
                DialogResult = DialogResult.OK;
            }
            else
            {
                BrariVanGridLocalizer localizer = (BrariVanGridLocalizer)GridLocalizer.Active;

                String message = localizer.GetLocalizedString(620);
                AOM.TDE.ShowDialog(message, localizer.GetLocalizedString(619), MessageBoxButtons.OK, MessageBoxIcon.Hand);              
            }
		}
		
		private void ComboBox_DrawItem(System.Object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// The background is drawn even for index -1, the empty edit area, which gets nothing
			// else.
			e.DrawBackground();
			if (e.Index < 0)
				return;

			// Each entry is drawn in a font of its own style; brush and font are disposed after
			// every item.
			using (Brush myBrush = new SolidBrush(e.ForeColor))
			using (Font font = CreateFont(e.Index, e.Font))
			{
				e.Graphics.DrawString(textStyleComboBox.Items[e.Index].ToString(), font, myBrush, e.Bounds);
			}
		}

		/// <summary>
		/// Restores the starting values as strings; other edits never reached the condition, since
		/// only the accept handler writes to it.
		/// </summary>
		private void formatRuleButtonBar_CancelButtonClick(object sender, System.EventArgs e)
		{
			//Reset values if the user presses the cancel button.
			_styleCondition.Value1 = _originalValue1;
			_styleCondition.Value2 = _originalValue2;
		}

		private void formatRuleButtonBar_HelpButtonClick(object sender, System.EventArgs e)
		{
			Help();
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-created components such as tableLayoutOrganizer1.
			if(disposing && components!=null)	
				components.Dispose();
			
			base.Dispose(disposing);
		}		

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			MetadataLeaf helpButtonLeaf = new MetadataLeaf();
			MetadataLeaf cancelButtonLeaf = new MetadataLeaf();
			MetadataLeaf acceptButtonLeaf = new MetadataLeaf();
			MetadataLeaf criteriaGroupBoxLeaf = new MetadataLeaf();
			MetadataLeaf conditionComboBoxLeaf = new MetadataLeaf();
			MetadataLeaf value1ComboBoxLeaf = new MetadataLeaf();
			MetadataLeaf value2ComboBoxLeaf = new MetadataLeaf();
			MetadataLeaf cellGroupBoxLeaf = new MetadataLeaf();
			MetadataLeaf textStyleComboBoxLeaf = new MetadataLeaf();
			MetadataLeaf sampleTextboxLeaf = new MetadataLeaf();
			MetadataLeaf cellColorPickerLeaf = new MetadataLeaf();
			MetadataLeaf textColorPickerLeaf = new MetadataLeaf();
			MetadataLeaf applyToRowCheckBoxLeaf = new MetadataLeaf();
			MetadataLeaf columnNameComboBoxLeaf = new MetadataLeaf();
			MetadataLeaf ruleNameTextBoxLeaf = new MetadataLeaf();
			MetadataContainer buttonBarContainer = new MetadataContainer();
			this.criteriaGroupBox = new BrariVanGroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.conditionComboBox = new BrariVanComboBox();
			this.value1ComboBox = new BrariVanComboBox();
			this.value2ComboBox = new BrariVanComboBox();
			this.cellGroupBox = new BrariVanGroupBox();
			this.cellLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.textStyleComboBox = new BrariVanLabeledComboBox();
			this.sampleTextbox = new BrariVanLabeledTextBox();
			this.cellColorPicker = new BrariVanLabeledColorPicker();
			this.textColorPicker = new BrariVanLabeledColorPicker();
			this.applyToRowCheckBox = new BrariVanCheckBox();
			this.columnNameComboBox = new BrariVanLabeledComboBox();
			this.ruleNameTextBox = new BrariVanLabeledTextBox();
			this.formatRuleButtonBar = new DialogButtonBar();
			this.topLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutOrganizer1 = new TableLayoutOrganizer(this.components);
			this.criteriaGroupBox.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.cellGroupBox.SuspendLayout();
			this.cellLayoutPanel.SuspendLayout();
			this.topLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// criteriaGroupBox
			// 
			this.criteriaGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.criteriaGroupBox.Controls.Add(this.tableLayoutPanel1);
			this.criteriaGroupBox.Location = new System.Drawing.Point(10, 51);
			this.criteriaGroupBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.criteriaGroupBox.Name = "criteriaGroupBox";
			this.criteriaGroupBox.Padding = new System.Windows.Forms.Padding(10, 10, 5, 10);
			this.criteriaGroupBox.Size = new System.Drawing.Size(568, 62);
			this.criteriaGroupBox.TabIndex = 1;
			this.criteriaGroupBox.TabStop = false;
			this.criteriaGroupBox.Text = "Criteria";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Controls.Add(this.conditionComboBox, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.value1ComboBox, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.value2ComboBox, 2, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 23);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(553, 29);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// conditionComboBox
			// 
			this.conditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.conditionComboBox.FormattingEnabled = true;
			this.conditionComboBox.Location = new System.Drawing.Point(3, 3);
			this.conditionComboBox.Name = "conditionComboBox";
			this.conditionComboBox.Size = new System.Drawing.Size(153, 21);
			this.conditionComboBox.TabIndex = 0;
			this.conditionComboBox.SelectedIndexChanged += new System.EventHandler(this.ConditionSelectionSelectedIndexChanged);
			// 
			// value1ComboBox
			// 
			this.value1ComboBox.FormattingEnabled = true;
			this.value1ComboBox.Location = new System.Drawing.Point(187, 3);
			this.value1ComboBox.Name = "value1ComboBox";
			this.value1ComboBox.Size = new System.Drawing.Size(157, 21);
			this.value1ComboBox.TabIndex = 1;
			// 
			// value2ComboBox
			// 
			this.value2ComboBox.Enabled = false;
			this.value2ComboBox.FormattingEnabled = true;
			this.value2ComboBox.Location = new System.Drawing.Point(371, 3);
			this.value2ComboBox.Name = "value2ComboBox";
			this.value2ComboBox.Size = new System.Drawing.Size(161, 21);
			this.value2ComboBox.TabIndex = 2;
			// 
			// cellGroupBox
			// 
			this.cellGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cellGroupBox.Controls.Add(this.cellLayoutPanel);
			this.cellGroupBox.Location = new System.Drawing.Point(10, 128);
			this.cellGroupBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.cellGroupBox.Name = "cellGroupBox";
			this.cellGroupBox.Padding = new System.Windows.Forms.Padding(10, 10, 5, 10);
			this.cellGroupBox.Size = new System.Drawing.Size(568, 98);
			this.cellGroupBox.TabIndex = 2;
			this.cellGroupBox.TabStop = false;
			this.cellGroupBox.Text = "Cell Display";
			// 
			// cellLayoutPanel
			// 
			this.cellLayoutPanel.ColumnCount = 4;
			this.cellLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.cellLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.cellLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.cellLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.cellLayoutPanel.Controls.Add(this.textStyleComboBox, 1, 0);
			this.cellLayoutPanel.Controls.Add(this.sampleTextbox, 3, 0);
			this.cellLayoutPanel.Controls.Add(this.cellColorPicker, 2, 0);
			this.cellLayoutPanel.Controls.Add(this.textColorPicker, 0, 0);
			this.cellLayoutPanel.Controls.Add(this.applyToRowCheckBox, 0, 1);
			this.cellLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cellLayoutPanel.Location = new System.Drawing.Point(10, 23);
			this.cellLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.cellLayoutPanel.Name = "cellLayoutPanel";
			this.cellLayoutPanel.RowCount = 2;
			this.cellLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.cellLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.cellLayoutPanel.Size = new System.Drawing.Size(553, 65);
			this.cellLayoutPanel.TabIndex = 0;
			// 
			// textStyleComboBox
			// 
			this.textStyleComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
			this.textStyleComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
			this.textStyleComboBox.Caption = "Style";
			this.textStyleComboBox.DataSource = null;
			this.textStyleComboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.textStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.textStyleComboBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
			this.textStyleComboBox.FormKey = null;
			this.textStyleComboBox.HasPaddingForErrorIcon = true;
			this.textStyleComboBox.Location = new System.Drawing.Point(145, 0);
			this.textStyleComboBox.Margin = new System.Windows.Forms.Padding(7, 0, 3, 0);
			this.textStyleComboBox.Name = "textStyleComboBox";
			this.textStyleComboBox.Size = new System.Drawing.Size(128, 40);
			this.textStyleComboBox.TabIndex = 1;
			this.textStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.StyleComboChanged);
			// 
			// sampleTextbox
			// 
			this.sampleTextbox.Caption = "Sample";
			this.sampleTextbox.Dock = System.Windows.Forms.DockStyle.Top;
			this.sampleTextbox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
			this.sampleTextbox.FormKey = null;
			this.sampleTextbox.HasPaddingForErrorIcon = true;
			this.sampleTextbox.Location = new System.Drawing.Point(421, 0);
			this.sampleTextbox.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
			this.sampleTextbox.Name = "sampleTextbox";
			this.sampleTextbox.ReadOnly = true;
			this.sampleTextbox.Size = new System.Drawing.Size(132, 40);
			this.sampleTextbox.TabIndex = 3;
			this.sampleTextbox.Text = "Sample";
			// 
			// cellColorPicker
			// 
			this.cellColorPicker.Caption = "Cell";
			this.cellColorPicker.Color = System.Drawing.Color.Empty;
			this.cellColorPicker.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.cellColorPicker.Dock = System.Windows.Forms.DockStyle.Top;
			this.cellColorPicker.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
			this.cellColorPicker.FormKey = null;
			this.cellColorPicker.HasPaddingForErrorIcon = true;
			this.cellColorPicker.Location = new System.Drawing.Point(276, 0);
			this.cellColorPicker.Margin = new System.Windows.Forms.Padding(0);
			this.cellColorPicker.Name = "cellColorPicker";
			this.cellColorPicker.Size = new System.Drawing.Size(138, 40);
			this.cellColorPicker.TabIndex = 2;
			this.cellColorPicker.Tag = "";
			this.cellColorPicker.ColorChanged += new System.EventHandler(this.StyleComboChanged);
			// 
			// textColorPicker
			// 
			this.textColorPicker.Caption = "Text";
			this.textColorPicker.Color = System.Drawing.Color.Empty;
			this.textColorPicker.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.textColorPicker.Dock = System.Windows.Forms.DockStyle.Top;
			this.textColorPicker.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
			this.textColorPicker.FormKey = null;
			this.textColorPicker.HasPaddingForErrorIcon = true;
			this.textColorPicker.Location = new System.Drawing.Point(0, 0);
			this.textColorPicker.Margin = new System.Windows.Forms.Padding(0);
			this.textColorPicker.Name = "textColorPicker";
			this.textColorPicker.Size = new System.Drawing.Size(138, 40);
			this.textColorPicker.TabIndex = 0;
			this.textColorPicker.Tag = "";
			this.textColorPicker.ColorChanged += new System.EventHandler(this.StyleComboChanged);
			// 
			// applyToRowCheckBox
			// 
			this.cellLayoutPanel.SetColumnSpan(this.applyToRowCheckBox, 4);
			this.applyToRowCheckBox.Location = new System.Drawing.Point(3, 43);
			this.applyToRowCheckBox.Name = "applyToRowCheckBox";
			this.applyToRowCheckBox.Size = new System.Drawing.Size(350, 17);
			this.applyToRowCheckBox.TabIndex = 4;
			this.applyToRowCheckBox.Text = "Apply to Row";
			this.applyToRowCheckBox.UseVisualStyleBackColor = true;
			// 
			// columnNameComboBox
			// 
			this.columnNameComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
			this.columnNameComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
			this.columnNameComboBox.Caption = "Col";
			this.columnNameComboBox.DataSource = null;
			this.columnNameComboBox.DisplayMember = "Caption";
			this.columnNameComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.columnNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.columnNameComboBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
			this.columnNameComboBox.FormKey = null;
			this.columnNameComboBox.HasPaddingForErrorIcon = true;
			this.columnNameComboBox.Location = new System.Drawing.Point(294, 0);
			this.columnNameComboBox.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.columnNameComboBox.Name = "columnNameComboBox";
			this.columnNameComboBox.Size = new System.Drawing.Size(274, 36);
			this.columnNameComboBox.TabIndex = 1;
			this.columnNameComboBox.Leave += new System.EventHandler(this.columnNameComboBox_Leave);
			// 
			// ruleNameTextBox
			// 
			this.ruleNameTextBox.Caption = "Rule";
			this.ruleNameTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
			this.ruleNameTextBox.FormKey = null;
			this.ruleNameTextBox.HasPaddingForErrorIcon = true;
			this.ruleNameTextBox.Location = new System.Drawing.Point(0, 0);
			this.ruleNameTextBox.Margin = new System.Windows.Forms.Padding(0);
			this.ruleNameTextBox.Name = "ruleNameTextBox";
			this.ruleNameTextBox.Size = new System.Drawing.Size(277, 35);
			this.ruleNameTextBox.TabIndex = 0;
			// 
			// formatRuleButtonBar
			// 
			this.formatRuleButtonBar.AutoSize = true;
			this.formatRuleButtonBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.formatRuleButtonBar.CancelResult = System.Windows.Forms.DialogResult.Cancel;
			this.formatRuleButtonBar.CausesValidation = false;
			this.formatRuleButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.formatRuleButtonBar.FormDefaultButtons = true;
			this.formatRuleButtonBar.Location = new System.Drawing.Point(10, 236);
			this.formatRuleButtonBar.Margin = new System.Windows.Forms.Padding(0);
			helpButtonLeaf.ComponentName = "helpButton";
			helpButtonLeaf.Id = 375;
			helpButtonLeaf.ThisComponent = this.formatRuleButtonBar.HelpButton;
			cancelButtonLeaf.ComponentName = "cancelButton";
			cancelButtonLeaf.Id = 377;
			cancelButtonLeaf.ThisComponent = this.formatRuleButtonBar.CancelButton;
			acceptButtonLeaf.ComponentName = "acceptButton";
			acceptButtonLeaf.Id = 376;
			acceptButtonLeaf.ThisComponent = this.formatRuleButtonBar.AcceptButton;
			this.formatRuleButtonBar.MetadataIds.Add(helpButtonLeaf);
			this.formatRuleButtonBar.MetadataIds.Add(cancelButtonLeaf);
			this.formatRuleButtonBar.MetadataIds.Add(acceptButtonLeaf);
			this.formatRuleButtonBar.MinimumSize = new System.Drawing.Size(300, 23);
			this.formatRuleButtonBar.Name = "formatRuleButtonBar";
			this.formatRuleButtonBar.Padding = new System.Windows.Forms.Padding(0, 20, 5, 0);
			this.formatRuleButtonBar.Size = new System.Drawing.Size(568, 43);
			this.formatRuleButtonBar.TabIndex = 2;
			this.formatRuleButtonBar.CancelButtonClick += new System.EventHandler(this.formatRuleButtonBar_CancelButtonClick);
			this.formatRuleButtonBar.AcceptButtonClick += new System.EventHandler(this.formatRuleButtonBar_AcceptButtonClick);
			this.formatRuleButtonBar.HelpButtonClick += new System.EventHandler(this.formatRuleButtonBar_HelpButtonClick);
			this.formatRuleButtonBar.ConsolidateMetadataIds();
			// 
			// topLayoutPanel
			// 
			this.topLayoutPanel.ColumnCount = 2;
			this.topLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.topLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.topLayoutPanel.Controls.Add(this.columnNameComboBox, 1, 0);
			this.topLayoutPanel.Controls.Add(this.ruleNameTextBox, 0, 0);
			this.topLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topLayoutPanel.Location = new System.Drawing.Point(10, 10);
			this.topLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.topLayoutPanel.Name = "topLayoutPanel";
			this.topLayoutPanel.RowCount = 1;
			this.topLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.topLayoutPanel.Size = new System.Drawing.Size(568, 36);
			this.topLayoutPanel.TabIndex = 0;
			// 
			// tableLayoutOrganizer1
			// 
			this.tableLayoutOrganizer1.IsSettingTabIndexes = true;
			// 
			// FormatRuleDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.ClientSize = new System.Drawing.Size(583, 289);
			this.Controls.Add(this.criteriaGroupBox);
			this.Controls.Add(this.cellGroupBox);
			this.Controls.Add(this.topLayoutPanel);
			this.Controls.Add(this.formatRuleButtonBar);
			this.FormMetadataId = 365;
			this.HelpContextId = 4;
			this.MaximizeBox = false;
			criteriaGroupBoxLeaf.ComponentName = "criteriaGroupBox";
			criteriaGroupBoxLeaf.Id = 368;
			criteriaGroupBoxLeaf.ThisComponent = this.criteriaGroupBox;
			conditionComboBoxLeaf.ComponentName = "conditionComboBox";
			conditionComboBoxLeaf.Id = 342;
			conditionComboBoxLeaf.ThisComponent = this.conditionComboBox;
			value1ComboBoxLeaf.ComponentName = "value1ComboBox";
			value1ComboBoxLeaf.Id = -1;
			value1ComboBoxLeaf.ThisComponent = this.value1ComboBox;
			value2ComboBoxLeaf.ComponentName = "value2ComboBox";
			value2ComboBoxLeaf.Id = -1;
			value2ComboBoxLeaf.ThisComponent = this.value2ComboBox;
			cellGroupBoxLeaf.ComponentName = "cellGroupBox";
			cellGroupBoxLeaf.Id = 369;
			cellGroupBoxLeaf.ThisComponent = this.cellGroupBox;
			textStyleComboBoxLeaf.ComponentName = "BrariVanLabeledComboBox";
			textStyleComboBoxLeaf.Id = 371;
			textStyleComboBoxLeaf.ThisComponent = this.textStyleComboBox;
			sampleTextboxLeaf.ComponentName = "BrariVanLabeledTextBox";
			sampleTextboxLeaf.Id = 373;
			sampleTextboxLeaf.ThisComponent = this.sampleTextbox;
			cellColorPickerLeaf.ComponentName = "BrariVanLabeledColorPicker";
			cellColorPickerLeaf.Id = 372;
			cellColorPickerLeaf.ThisComponent = this.cellColorPicker;
			textColorPickerLeaf.ComponentName = "BrariVanLabeledColorPicker";
			textColorPickerLeaf.Id = 370;
			textColorPickerLeaf.ThisComponent = this.textColorPicker;
			applyToRowCheckBoxLeaf.ComponentName = "applyToRowCheckBox";
			applyToRowCheckBoxLeaf.Id = 4945;
			applyToRowCheckBoxLeaf.ThisComponent = this.applyToRowCheckBox;
			columnNameComboBoxLeaf.ComponentName = "BrariVanLabeledComboBox";
			columnNameComboBoxLeaf.Id = 367;
			columnNameComboBoxLeaf.ThisComponent = this.columnNameComboBox;
			ruleNameTextBoxLeaf.ComponentName = "BrariVanLabeledTextBox";
			ruleNameTextBoxLeaf.Id = 366;
			ruleNameTextBoxLeaf.ThisComponent = this.ruleNameTextBox;
			buttonBarContainer.ComponentName = "DialogButtonBar";
			buttonBarContainer.MetadataIds.Add(helpButtonLeaf);
			buttonBarContainer.MetadataIds.Add(cancelButtonLeaf);
			buttonBarContainer.MetadataIds.Add(acceptButtonLeaf);
			buttonBarContainer.ThisComponent = this.formatRuleButtonBar;
			this.MetadataIds.Add(criteriaGroupBoxLeaf);
			this.MetadataIds.Add(conditionComboBoxLeaf);
			this.MetadataIds.Add(value1ComboBoxLeaf);
			this.MetadataIds.Add(value2ComboBoxLeaf);
			this.MetadataIds.Add(cellGroupBoxLeaf);
			this.MetadataIds.Add(textStyleComboBoxLeaf);
			this.MetadataIds.Add(sampleTextboxLeaf);
			this.MetadataIds.Add(cellColorPickerLeaf);
			this.MetadataIds.Add(textColorPickerLeaf);
			this.MetadataIds.Add(applyToRowCheckBoxLeaf);
			this.MetadataIds.Add(columnNameComboBoxLeaf);
			this.MetadataIds.Add(ruleNameTextBoxLeaf);
			this.MetadataIds.Add(buttonBarContainer);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(591, 316);
			this.Name = "FormatRuleDialog";
			this.Padding = new System.Windows.Forms.Padding(10, 10, 5, 10);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormatRuleDialog";
			this.criteriaGroupBox.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.cellGroupBox.ResumeLayout(false);
			this.cellLayoutPanel.ResumeLayout(false);
			this.cellLayoutPanel.PerformLayout();
			this.topLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Support Class

		/// <summary>
		/// Operator list in display order. The first two entries share None and differ only by
		/// position; labels come from ExpressionHelper display texts, except Between and
		/// NotBetween, which come from the default localizer by id.
		/// </summary>
		internal class FormatConditions : List<FormatCondition>
		{
			#region Member Data

			const int IsBetweenMetadataId = 6345;
			const int IsNotBetweenMetadataId = 6346;

			#endregion

			#region Constructors
			public FormatConditions()
			{
                BrariVan.Core.Localization.ILocalizer localizer = BrariVan.Core.Localization.Localization.GetDefaultLocalizer();

				// Since both entries hold None, GetIndexByValue(None) returns 0;
				// CaptureExistingFormatRule therefore picks these two indexes itself.
				Add(new FormatCondition(FormatConditionEnum.None, ExpressionHelper.Blanks.DisplayText));
				Add(new FormatCondition(FormatConditionEnum.None, ExpressionHelper.NonBlanks.DisplayText));
                Add(new FormatCondition(FormatConditionEnum.Equal, ExpressionHelper.EqualTo.DisplayText));
				Add(new FormatCondition(FormatConditionEnum.NotEqual, ExpressionHelper.NotEqualTo.DisplayText));
				Add(new FormatCondition(FormatConditionEnum.Between, localizer[IsBetweenMetadataId]));
				Add(new FormatCondition(FormatConditionEnum.NotBetween, localizer[IsNotBetweenMetadataId]));
				Add(new FormatCondition(FormatConditionEnum.Less, ExpressionHelper.LessThan.DisplayText));
				Add(new FormatCondition(FormatConditionEnum.Greater, ExpressionHelper.GreaterThan.DisplayText));
				Add(new FormatCondition(FormatConditionEnum.GreaterOrEqual, ExpressionHelper.GreaterThanEqualTo.DisplayText));
				Add(new FormatCondition(FormatConditionEnum.LessOrEqual, ExpressionHelper.LessThanEqualTo.DisplayText));
			}
			#endregion

			#region Methods
			/// <summary>
			/// Gets a format condition based on the value
			/// </summary>
			/// <param name="formatConditionValue">The format condition value</param>
			/// <returns>The format condition index</returns>
			public int GetIndexByValue(FormatConditionEnum formatConditionValue)
			{
				// Linear search returning the first matching index, or -1 when none matches.
				int formatConditionIndex = -1;
				for(int index = 0; index < this.Count; index++)
				{
					if(this[index].FormatConditionValue == formatConditionValue)
					{
						formatConditionIndex = index;
						break;
					}
				}
				return formatConditionIndex;
			}

			/// <summary>
			/// Gets all the format conditions localized names in a string array
			/// </summary>
			/// <returns>A string containing all the format condition localized names</returns>
			public string[] GetLocalizedNames()
			{
				// Names keep list order, so a combo index equals a list index.
				string[] localizedNames = new string[this.Count];
				for(int i = 0; i < this.Count; i++)
				{
					localizedNames[i] = this[i].FormatConditionLocalizedName;
				}

				return localizedNames;
			}
			#endregion
		}

		/// <summary>
		/// Provides a convenient way to associate a particular FormatConditionEnum
		/// to its localized FormatConditionLoocalizedName.
		/// </summary>
		internal class FormatCondition
		{
			#region Member Data
			/// <summary>
			/// Pairs an operator value with the label shown for it in conditionComboBox.
			/// </summary>
			private FormatConditionEnum _formatConditionValue;
			private string _formatConditionLocalizedName;
			#endregion

			#region Public Properties
			/// <summary>
			/// Gets or sets the format condition value
			/// </summary>
			public FormatConditionEnum FormatConditionValue
			{
				get
				{
					return this._formatConditionValue;
				}
				set
				{
					this._formatConditionValue = value;
				}
			}

			/// <summary>
			/// Gets or sets the format condition localized name
			/// </summary>
			public string FormatConditionLocalizedName
			{
				get
				{
					return this._formatConditionLocalizedName;
				}
				set
				{
					this._formatConditionLocalizedName = value;
				}
			}
			#endregion

			#region Constructors
			/// <summary>
			/// Initializes a new instance of the format condition class with a particular 
			/// value and corresponding localized name.
			/// </summary>
			/// <param name="formatConditionValue">The value associated with localized name</param>
			/// <param name="formatConditionLocalizedName">The localized name</param>
			public FormatCondition(FormatConditionEnum formatConditionValue, string formatConditionLocalizedName)
			{
				_formatConditionValue = formatConditionValue;
				_formatConditionLocalizedName = formatConditionLocalizedName;
			}
			#endregion
		}

		#endregion
	}
}
