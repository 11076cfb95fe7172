/*
 * A WinForms panel that edits a weekly Recurrence through a bound spin edit for Periodicity, a
 * bound time picker for StartTime and seven day check boxes whose Tag holds a WeekDays flag. The
 * check boxes are not data bound: EndApplyMetadata copies the recurrence's WeekDays into them, and
 * each read of the Recurrence property folds their state back into the flags. A custom validator,
 * registered only once a parent form exists, reports an error while the control is visible and no
 * day is checked; it is re-run on every check change and when the control is hidden while in
 * error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.BOM.Common.ScheduledTasks;
using BrariVan.Utility.Common;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Represents a Weekly Recurrence control
    /// </summary>
    public class WeeklyRecurrenceControl : BrariVanPanel, IRecurrenceControl
    {
        /// <summary>
        /// Metadata id passed to the validator registration for the no-days error.
        /// </summary>
        private const int NoDaysSelectedMetadataId = 9040;
        /// <summary>
        /// Stays null until EndApplyMetadata runs with a parent form, so the handlers check it
        /// before validating.
        /// </summary>
        private CustomValidator _weekDaysValidator;

        /// <summary>
        /// Each check box's Tag must hold a WeekDays value, because both sync loops cast it.
        /// </summary>
        private readonly List<BrariVanCheckBox> _weekDaysCheckBoxes;

        /// <summary>
        /// Starts as a weekly recurrence so the control has an object to bind and read before a
        /// caller assigns one.
        /// </summary>
        private Recurrence _recurrence = new Recurrence(FrequencyType.Weekly);

        /// <summary>
        /// Gets or sets the <see cref="Recurrence" />.
        /// </summary>
        /// <value>
        /// The <see cref="Recurrence" />.
        /// </value>
        public Recurrence Recurrence
        {
            get
            {
                // Reading the property writes the current check box state into WeekDays first, so
                // callers get the on-screen selection.
                this.UpdateWeekDays();

                return _recurrence;
            }
            // Assigning only stores the object; the binding source and check boxes take it up at
            // the next EndApplyMetadata.
            set { _recurrence = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeeklyRecurrenceControl"/> class.
        /// </summary>
        public WeeklyRecurrenceControl()
        {
            InitializeComponent();

            _weekDaysCheckBoxes = new List<BrariVanCheckBox>
                                {
                                    _sundayBrariVanCheckBox,
                                    _mondayBrariVanCheckBox,
                                    _tuesdayBrariVanCheckBox,
                                    _wednesdayBrariVanCheckBox,
                                    _thursdayBrariVanCheckBox,
                                    _fridayBrariVanCheckBox,
                                    _saturdayBrariVanCheckBox
                                };

            // display the time as the default locale's short time pattern instead of hh:mm tt
            this.startTimePicker.TimeEdit.Properties.EditMask = "t";
        }

        protected internal override void EndApplyMetadata()
        {
            base.EndApplyMetadata();

            // Replaces the designer's type-only data source with this instance, so Periodicity and
            // StartTime edits write into it.
            bindingSource.DataSource = _recurrence;

            // check the boxes of the days already set on the recurrence
            ConfigureWeekDaysControls();

            // add the validator for the week days
            if (ParentBrariVanForm != null)
            {
                // The Saturday check box is the control the validator is registered against.
                _weekDaysValidator = ValidatorManager.RegisterCustomValidator(ParentBrariVanForm, _saturdayBrariVanCheckBox, NoDaysSelectedMetadataId, weekDaysValidator_Validating);

                // if we're already on the form, do our initial validation
                if (Visible)
                {
                    // Validating at once flags a recurrence that arrives with no days.
                    _weekDaysValidator.Validate();

                    // set the IsDirty flag if the form isn't valid
                    if (_weekDaysValidator.ValidationStatus != ControlValidationStatus.Valid)
                    {
                        ParentBrariVanForm.IsDirty = true;
                    }
                }
            }
        }

        private void weekDaysCheckBox_CheckChanged(object sender, EventArgs e)
        {
            if (_weekDaysValidator != null)
            {
                _weekDaysValidator.Validate();
            }
        }

        private void ConfigureWeekDaysControls()
        {
            foreach(BrariVanCheckBox checkBox in _weekDaysCheckBoxes)
            {
                WeekDays value = (WeekDays)checkBox.Tag;

                // A null WeekDays leaves every box unchecked; for example Mon|Wed checks only
                // Monday and Wednesday.
                checkBox.Checked = _recurrence.WeekDays.HasValue && (_recurrence.WeekDays & value) != 0;
            }
        }

        private void UpdateWeekDays()
        {
            foreach(BrariVanCheckBox checkBox in _weekDaysCheckBoxes)
            {
                WeekDays value = (WeekDays)checkBox.Tag;

                if (checkBox.Checked)
                {
                    // GetValueOrDefault turns null into no flags before the OR, so null with
                    // Monday checked yields Mon.
                    _recurrence.WeekDays = _recurrence.WeekDays.GetValueOrDefault() | value;
                }
                else
                {
                    // The lifted &= keeps a null WeekDays null, so an unchecked box on a null
                    // value leaves it null instead of zero.
                    _recurrence.WeekDays &= ~value;
                }
            }
        }

        /// <summary>
        /// Sets Error only when visible with no box checked; otherwise the status is left
        /// untouched, so a hidden control never reports this error.
        /// </summary>
        private void weekDaysValidator_Validating(object sender, ValidatingCancelEventArgs e)
        {
            // only validate if we're on the UI
            if (Visible)
            {
                // "none" is invalid if weekly is selected
                if (!_weekDaysCheckBoxes.Any(checkbox => checkbox.Checked))
                {
                    e.ValidationStatus = ControlValidationStatus.Error;
                }
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // if we're not visible and there is an error, revalidate
            if (!Visible && _weekDaysValidator != null && _weekDaysValidator.ValidationStatus != ControlValidationStatus.Valid)
            {
                // Re-running while hidden goes through the handler's not-visible path, which sets
                // no error.
                _weekDaysValidator.Validate();
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.periodicityNumericUpDown = new BrariVanLabeledSpinEdit();
            this.startTimePicker = new BrariVanLabeledTimePicker();
            this.weeklyLabel = new BrariVanLabel();
            this.weekDaysTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._sundayBrariVanCheckBox = new BrariVanCheckBox();
            this._mondayBrariVanCheckBox = new BrariVanCheckBox();
            this._tuesdayBrariVanCheckBox = new BrariVanCheckBox();
            this._wednesdayBrariVanCheckBox = new BrariVanCheckBox();
            this._thursdayBrariVanCheckBox = new BrariVanCheckBox();
            this._fridayBrariVanCheckBox = new BrariVanCheckBox();
            this._saturdayBrariVanCheckBox = new BrariVanCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.weekDaysTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(BrariVan.Core.BOM.Common.Recurrence);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.startTimePicker, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.weeklyLabel, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.periodicityNumericUpDown, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.weekDaysTableLayoutPanel, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(150, 50);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // periodicityNumericUpDown
            // 
            this.periodicityNumericUpDown.Caption = "Run Every:";
            this.periodicityNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSource, "Periodicity", true));
            this.periodicityNumericUpDown.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.periodicityNumericUpDown.FormKey = null;
            this.periodicityNumericUpDown.HasPaddingForErrorIcon = false;
            this.periodicityNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.periodicityNumericUpDown.Location = new System.Drawing.Point(105, 0);
            this.periodicityNumericUpDown.Margin = new System.Windows.Forms.Padding(0);
            this.periodicityNumericUpDown.MaxValue = new decimal(new int[] {
            366,
            0,
            0,
            0});
            this.periodicityNumericUpDown.MinimumSize = new System.Drawing.Size(0, 35);
            this.periodicityNumericUpDown.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.periodicityNumericUpDown.Name = "periodicityNumericUpDown";
            this.periodicityNumericUpDown.Size = new System.Drawing.Size(80, 35);
            this.periodicityNumericUpDown.TabIndex = 1;
            this.periodicityNumericUpDown.Text = "1";
            this.periodicityNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // startTimePicker
            // 
            this.startTimePicker.Caption = "Start:";
            this.startTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSource, "StartTime", true));
            this.startTimePicker.Dock = System.Windows.Forms.DockStyle.Top;
            this.startTimePicker.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.startTimePicker.FormKey = null;
            this.startTimePicker.HasPaddingForErrorIcon = true;
            this.startTimePicker.Location = new System.Drawing.Point(0, 0);
            this.startTimePicker.Margin = new System.Windows.Forms.Padding(0);
            this.startTimePicker.Name = "startTimePicker";
            this.startTimePicker.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.startTimePicker.Size = new System.Drawing.Size(100, 38);
            this.startTimePicker.TabIndex = 0;
            this.startTimePicker.Text = "12:00:00 AM";
            // 
            // weeklyLabel
            // 
            this.weeklyLabel.AutoSize = true;
            this.weeklyLabel.Location = new System.Drawing.Point(188, 18);
            this.weeklyLabel.Margin = new System.Windows.Forms.Padding(3, 18, 3, 0);
            this.weeklyLabel.Name = "weeklyLabel";
            this.weeklyLabel.Size = new System.Drawing.Size(35, 13);
            this.weeklyLabel.TabIndex = 2;
            this.weeklyLabel.Text = "week(s)";
            // 
            // weekDaysTableLayoutPanel
            // 
            this.tableLayoutPanel.SetColumnSpan(this.weekDaysTableLayoutPanel, 4);
            this.weekDaysTableLayoutPanel.AutoSize = true;
            this.weekDaysTableLayoutPanel.ColumnCount = 4;
            this.weekDaysTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.weekDaysTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.weekDaysTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.weekDaysTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.weekDaysTableLayoutPanel.Controls.Add(this._sundayBrariVanCheckBox, 0, 0);
            this.weekDaysTableLayoutPanel.Controls.Add(this._mondayBrariVanCheckBox, 1, 0);
            this.weekDaysTableLayoutPanel.Controls.Add(this._tuesdayBrariVanCheckBox, 2, 0);
            this.weekDaysTableLayoutPanel.Controls.Add(this._wednesdayBrariVanCheckBox, 3, 0);
            this.weekDaysTableLayoutPanel.Controls.Add(this._thursdayBrariVanCheckBox, 0, 1);
            this.weekDaysTableLayoutPanel.Controls.Add(this._fridayBrariVanCheckBox, 1, 1);
            this.weekDaysTableLayoutPanel.Controls.Add(this._saturdayBrariVanCheckBox, 2, 1);
            this.weekDaysTableLayoutPanel.Location = new System.Drawing.Point(10, 23);
            this.weekDaysTableLayoutPanel.Margin = new System.Windows.Forms.Padding(2, 8, 0, 0);
            this.weekDaysTableLayoutPanel.Name = "weekDaysTableLayoutPanel";
            this.weekDaysTableLayoutPanel.RowCount = 2;
            this.weekDaysTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.weekDaysTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.weekDaysTableLayoutPanel.Size = new System.Drawing.Size(442, 36);
            this.weekDaysTableLayoutPanel.TabIndex = 0;
            // 
            // _sundayBrariVanCheckBox
            // 
            this._sundayBrariVanCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._sundayBrariVanCheckBox.AutoSize = true;
            this._sundayBrariVanCheckBox.CheckedChanged += new System.EventHandler(this.weekDaysCheckBox_CheckChanged);
            this._sundayBrariVanCheckBox.Location = new System.Drawing.Point(0, 0);
            this._sundayBrariVanCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this._sundayBrariVanCheckBox.Name = "_sundayBrariVanCheckBox";
            this._sundayBrariVanCheckBox.Size = new System.Drawing.Size(71, 17);
            this._sundayBrariVanCheckBox.TabIndex = 5;
            this._sundayBrariVanCheckBox.Tag = WeekDays.Sun;
            this._sundayBrariVanCheckBox.Text = "Sunday";
            this._sundayBrariVanCheckBox.UseVisualStyleBackColor = true;
            // 
            // _mondayBrariVanCheckBox
            // 
            this._mondayBrariVanCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._mondayBrariVanCheckBox.AutoSize = true;
            this._mondayBrariVanCheckBox.CheckedChanged += new System.EventHandler(this.weekDaysCheckBox_CheckChanged);
            this._mondayBrariVanCheckBox.Location = new System.Drawing.Point(73, 0);
            this._mondayBrariVanCheckBox.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this._mondayBrariVanCheckBox.Name = "_mondayBrariVanCheckBox";
            this._mondayBrariVanCheckBox.Size = new System.Drawing.Size(64, 17);
            this._mondayBrariVanCheckBox.TabIndex = 6;
            this._mondayBrariVanCheckBox.Tag = WeekDays.Mon;
            this._mondayBrariVanCheckBox.Text = "Monday";
            this._mondayBrariVanCheckBox.UseVisualStyleBackColor = true;
            // 
            // _tuesdayBrariVanCheckBox
            // 
            this._tuesdayBrariVanCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tuesdayBrariVanCheckBox.AutoSize = true;
            this._tuesdayBrariVanCheckBox.CheckedChanged += new System.EventHandler(this.weekDaysCheckBox_CheckChanged);
            this._tuesdayBrariVanCheckBox.Location = new System.Drawing.Point(139, 0);
            this._tuesdayBrariVanCheckBox.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this._tuesdayBrariVanCheckBox.Name = "_tuesdayBrariVanCheckBox";
            this._tuesdayBrariVanCheckBox.Size = new System.Drawing.Size(70, 17);
            this._tuesdayBrariVanCheckBox.TabIndex = 7;
            this._tuesdayBrariVanCheckBox.Tag = WeekDays.Tue;
            this._tuesdayBrariVanCheckBox.Text = "Tuesday";
            this._tuesdayBrariVanCheckBox.UseVisualStyleBackColor = true;
            // 
            // _wednesdayBrariVanCheckBox
            // 
            this._wednesdayBrariVanCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._wednesdayBrariVanCheckBox.AutoSize = true;
            this._wednesdayBrariVanCheckBox.CheckedChanged += new System.EventHandler(this.weekDaysCheckBox_CheckChanged);
            this._wednesdayBrariVanCheckBox.Location = new System.Drawing.Point(211, 0);
            this._wednesdayBrariVanCheckBox.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this._wednesdayBrariVanCheckBox.Name = "_wednesdayBrariVanCheckBox";
            this._wednesdayBrariVanCheckBox.Size = new System.Drawing.Size(231, 17);
            this._wednesdayBrariVanCheckBox.TabIndex = 8;
            this._wednesdayBrariVanCheckBox.Tag = WeekDays.Wed;
            this._wednesdayBrariVanCheckBox.Text = "Wednesday";
            this._wednesdayBrariVanCheckBox.UseVisualStyleBackColor = true;
            // 
            // _thursdayBrariVanCheckBox
            // 
            this._thursdayBrariVanCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._thursdayBrariVanCheckBox.AutoSize = true;
            this._thursdayBrariVanCheckBox.CheckedChanged += new System.EventHandler(this.weekDaysCheckBox_CheckChanged);
            this._thursdayBrariVanCheckBox.Location = new System.Drawing.Point(0, 19);
            this._thursdayBrariVanCheckBox.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this._thursdayBrariVanCheckBox.Name = "_thursdayBrariVanCheckBox";
            this._thursdayBrariVanCheckBox.Size = new System.Drawing.Size(71, 17);
            this._thursdayBrariVanCheckBox.TabIndex = 9;
            this._thursdayBrariVanCheckBox.Tag = WeekDays.Thu;
            this._thursdayBrariVanCheckBox.Text = "Thursday";
            this._thursdayBrariVanCheckBox.UseVisualStyleBackColor = true;
            // 
            // _fridayBrariVanCheckBox
            // 
            this._fridayBrariVanCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._fridayBrariVanCheckBox.AutoSize = true;
            this._fridayBrariVanCheckBox.CheckedChanged += new System.EventHandler(this.weekDaysCheckBox_CheckChanged);
            this._fridayBrariVanCheckBox.Location = new System.Drawing.Point(73, 19);
            this._fridayBrariVanCheckBox.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this._fridayBrariVanCheckBox.Name = "_fridayBrariVanCheckBox";
            this._fridayBrariVanCheckBox.Size = new System.Drawing.Size(64, 17);
            this._fridayBrariVanCheckBox.TabIndex = 10;
            this._fridayBrariVanCheckBox.Tag = WeekDays.Fri;
            this._fridayBrariVanCheckBox.Text = "Friday";
            this._fridayBrariVanCheckBox.UseVisualStyleBackColor = true;
            // 
            // _saturdayBrariVanCheckBox
            // 
            this._saturdayBrariVanCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._saturdayBrariVanCheckBox.AutoSize = true;
            this._saturdayBrariVanCheckBox.CheckedChanged += new System.EventHandler(this.weekDaysCheckBox_CheckChanged);
            this._saturdayBrariVanCheckBox.Location = new System.Drawing.Point(139, 19);
            this._saturdayBrariVanCheckBox.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this._saturdayBrariVanCheckBox.Name = "_saturdayBrariVanCheckBox";
            this._saturdayBrariVanCheckBox.Size = new System.Drawing.Size(70, 17);
            this._saturdayBrariVanCheckBox.TabIndex = 11;
            this._saturdayBrariVanCheckBox.Tag = WeekDays.Sat;
            this._saturdayBrariVanCheckBox.Text = "Saturday";
            this._saturdayBrariVanCheckBox.UseVisualStyleBackColor = true;
            // 
            // WeeklyRecurrenceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "WeeklyRecurrenceControl";
            this.Size = new System.Drawing.Size(150, 50);
            MetadataIds.Add(new MetadataLeaf { ComponentName = "BrariVanLabeledTimePicker", Id = 8850, ThisComponent = this.startTimePicker });
            MetadataIds.Add(new MetadataLeaf { ComponentName = "BrariVanLabel", Id = 8852, ThisComponent = this.weeklyLabel });
            MetadataIds.Add(new MetadataLeaf { ComponentName = this.periodicityNumericUpDown.Name, Id = 8851, ThisComponent = this.periodicityNumericUpDown });
            MetadataIds.Add(new MetadataLeaf { ComponentName = this._sundayBrariVanCheckBox.Name, Id = 8853, ThisComponent = this._sundayBrariVanCheckBox });
            MetadataIds.Add(new MetadataLeaf { ComponentName = this._mondayBrariVanCheckBox.Name, Id = 8854, ThisComponent = this._mondayBrariVanCheckBox });
            MetadataIds.Add(new MetadataLeaf { ComponentName = this._tuesdayBrariVanCheckBox.Name, Id = 8855, ThisComponent = this._tuesdayBrariVanCheckBox });
            MetadataIds.Add(new MetadataLeaf { ComponentName = this._wednesdayBrariVanCheckBox.Name, Id = 8856, ThisComponent = this._wednesdayBrariVanCheckBox });
            MetadataIds.Add(new MetadataLeaf { ComponentName = this._thursdayBrariVanCheckBox.Name, Id = 8857, ThisComponent = this._thursdayBrariVanCheckBox });
            MetadataIds.Add(new MetadataLeaf { ComponentName = this._fridayBrariVanCheckBox.Name, Id = 8858, ThisComponent = this._fridayBrariVanCheckBox });
            MetadataIds.Add(new MetadataLeaf { ComponentName = this._saturdayBrariVanCheckBox.Name, Id = 8859, ThisComponent = this._saturdayBrariVanCheckBox });
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.weekDaysTableLayoutPanel.ResumeLayout(false);
            this.weekDaysTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private BrariVanLabeledSpinEdit periodicityNumericUpDown;
        private BrariVanLabeledTimePicker startTimePicker;
        private BrariVanLabel weeklyLabel;
        private System.Windows.Forms.TableLayoutPanel weekDaysTableLayoutPanel;
        private BrariVanCheckBox _sundayBrariVanCheckBox;
        private BrariVanCheckBox _mondayBrariVanCheckBox;
        private BrariVanCheckBox _tuesdayBrariVanCheckBox;
        private BrariVanCheckBox _wednesdayBrariVanCheckBox;
        private BrariVanCheckBox _thursdayBrariVanCheckBox;
        private BrariVanCheckBox _fridayBrariVanCheckBox;
        private BrariVanCheckBox _saturdayBrariVanCheckBox;


    }
}
