/*
 * Lets a user edit an hourly Recurrence: a start time, a repeat interval in hours and an end time.
 * These are bound through one BindingSource to the Recurrence's StartTime, Periodicity and
 * EndTime. The designer binds the source to the Recurrence type only, so the bindings exist before
 * any instance does. EndApplyMetadata then points the source at the live _recurrence, so
 * Recurrence must be set before that call.
 */
using DevExpress.XtraEditors;

using BrariVan.Core.BOM.Common;
using BrariVan.Core.BOM.Common.ScheduledTasks;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// User control that allows users to specify Hourly recurrence (BrariVan.Core.BOM.Common.Recurrence) values. 
    /// </summary>
    public class HourlyRecurrenceControl : BrariVanPanel, IRecurrenceControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the HourlyRecurrenceControl class.
        /// </summary>
        public HourlyRecurrenceControl()
        {
            this.InitializeComponent();

            // The short time mask "t" shows hours and minutes only; it has to follow
            // InitializeComponent, which creates both pickers.
            this.startTimePicker.TimeEdit.Properties.EditMask = "t";
            this.endTimePicker.TimeEdit.Properties.EditMask = "t";
        }
        #endregion

        #region Methods

        protected internal override void EndApplyMetadata()
        {
            base.EndApplyMetadata();

            // Replaces the type-only schema with the instance so edits write into _recurrence; it
            // runs after the base so the instance is bound only once metadata has been applied.
            this.bindingSource.DataSource = this._recurrence;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // bindingSource was created with components as its container, so this also
                // disposes it.
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            MetadataLeaf periodicityNumericUpDownLeaf = new MetadataLeaf();
            MetadataLeaf startTimePickerLeaf = new MetadataLeaf();
            MetadataLeaf periodicityLabelLeaf = new MetadataLeaf();
            MetadataLeaf endTimePickerLeaf = new MetadataLeaf();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.periodicityNumericUpDown = new BrariVanLabeledSpinEdit();
            this.startTimePicker = new BrariVanLabeledTimePicker();
            this.periodicityLabel = new BrariVanLabel();
            this.endTimePicker = new BrariVanLabeledTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Recurrence);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.periodicityNumericUpDown, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.startTimePicker, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.periodicityLabel, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.endTimePicker, 4, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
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
            this.periodicityNumericUpDown.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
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
            this.startTimePicker.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.startTimePicker.Name = "startTimePicker";
            this.startTimePicker.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.startTimePicker.Size = new System.Drawing.Size(100, 38);
            this.startTimePicker.TabIndex = 0;
            this.startTimePicker.Text = "12:00:00 AM";
            // 
            // periodicityLabel
            // 
            this.periodicityLabel.AutoSize = true;
            this.periodicityLabel.Location = new System.Drawing.Point(188, 18);
            this.periodicityLabel.Margin = new System.Windows.Forms.Padding(3, 18, 3, 0);
            this.periodicityLabel.Name = "periodicityLabel";
            this.periodicityLabel.Size = new System.Drawing.Size(35, 13);
            this.periodicityLabel.TabIndex = 2;
            this.periodicityLabel.Text = "hour(s)";
            // 
            // endTimePicker
            // 
            this.endTimePicker.AutoSize = true;
            this.endTimePicker.Caption = "End:";
            this.endTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSource, "EndTime", true));
            this.endTimePicker.Dock = System.Windows.Forms.DockStyle.Top;
            this.endTimePicker.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.endTimePicker.FormKey = null;
            this.endTimePicker.HasPaddingForErrorIcon = true;
            this.endTimePicker.Location = new System.Drawing.Point(237, 0);
            this.endTimePicker.Margin = new System.Windows.Forms.Padding(0);
            this.endTimePicker.MaximumSize = new System.Drawing.Size(100, 0);
            this.endTimePicker.Name = "endTimePicker";
            this.endTimePicker.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.endTimePicker.Size = new System.Drawing.Size(100, 38);
            this.endTimePicker.TabIndex = 3;
            this.endTimePicker.Text = "12:00:00 AM";
            // 
            // HourlyRecurrenceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "HourlyRecurrenceControl";
            this.Size = new System.Drawing.Size(150, 50);
            periodicityNumericUpDownLeaf.ComponentName = "BrariVanLabeledSpinEdit";
            periodicityNumericUpDownLeaf.Id = 8448;
            periodicityNumericUpDownLeaf.ThisComponent = this.periodicityNumericUpDown;
            startTimePickerLeaf.ComponentName = "BrariVanLabeledTimePicker";
            startTimePickerLeaf.Id = 8447;
            startTimePickerLeaf.ThisComponent = this.startTimePicker;
            periodicityLabelLeaf.ComponentName = "BrariVanLabel";
            periodicityLabelLeaf.Id = 8449;
            periodicityLabelLeaf.ThisComponent = this.periodicityLabel;
            endTimePickerLeaf.ComponentName = "BrariVanLabeledTimePicker";
            endTimePickerLeaf.Id = 8450;
            endTimePickerLeaf.ThisComponent = this.endTimePicker;
            this.MetadataIds.Add(periodicityNumericUpDownLeaf);
            this.MetadataIds.Add(startTimePickerLeaf);
            this.MetadataIds.Add(periodicityLabelLeaf);
            this.MetadataIds.Add(endTimePickerLeaf);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
        #region Fields
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.BindingSource bindingSource;
        /// <summary>
        /// Default instance, so the control edits a valid hourly recurrence even if the caller
        /// never assigns one.
        /// </summary>
        private Recurrence _recurrence = new Recurrence(FrequencyType.Hourly);
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private BrariVanLabeledSpinEdit periodicityNumericUpDown;
        private BrariVanLabeledTimePicker startTimePicker;
        private BrariVanLabel periodicityLabel;
        private BrariVanLabeledTimePicker endTimePicker;


        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value that this control edits.
        /// </summary>
        public Recurrence Recurrence
        {
            get
            {
                return _recurrence;
            }
            set
            {
                // Only replaces the field and does not rebind bindingSource, so a value set after
                // EndApplyMetadata is neither shown nor edited.
                _recurrence = value;
            }
        }
        #endregion
    }
}
