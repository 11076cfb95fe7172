/*
 * Lets a user edit a monthly Recurrence: a start time and a day of the month. The chosen day is
 * stored in the Recurrence's Periodicity and bound through the same BindingSource as StartTime.
 * The source first knows only the Recurrence type; EndApplyMetadata binds it to the live
 * _recurrence, so Recurrence must be set before that call.
 */
using BrariVan.Core.BOM.Common;
using BrariVan.Core.BOM.Common.ScheduledTasks;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// User control that allows users to specify Monthly recurrence (BrariVan.Core.BOM.Common.Recurrence) values. 
    /// </summary>
    public class MonthlyRecurrenceControl : BrariVanPanel, IRecurrenceControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MonthlyRecurrenceControl class.
        /// </summary>
        public MonthlyRecurrenceControl()
        {
            this.InitializeComponent();

            this.startTimePicker.TimeEdit.Properties.EditMask = "t";

            // Days 1 to 31 are added as int values, so the EditValue written back to Periodicity
            // is the day number itself, for example picking the fifth entry stores 5. Every month
            // gets all 31 choices whatever its length.
            for (int i = 1; i <= 31; i++)
            {
                this.dayOfMonthComboBoxEdit.Items.Add(i);
            }
            // Index 0 shows day 1 as the default before any recurrence instance is bound.
            this.dayOfMonthComboBoxEdit.ComboBoxEdit.SelectedIndex = 0;
            // Disabling the text editor leaves the drop-down as the only input, so nothing outside 1
            // to 31 can be typed, while the chosen day stays shown.
            this.dayOfMonthComboBoxEdit.ComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        }
        #endregion

        #region Methods

        protected internal override void EndApplyMetadata()
        {
            base.EndApplyMetadata();

            // Binds the live instance after the base has applied metadata; from here on, changes
            // to the day and start time land in _recurrence.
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
            MetadataLeaf startTimePickerLeaf = new MetadataLeaf();
            MetadataLeaf periodicityLabelLeaf = new MetadataLeaf();
            MetadataLeaf dayOfMonthComboBoxEditLeaf = new MetadataLeaf();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.startTimePicker = new BrariVanLabeledTimePicker();
            this.periodicityLabel = new BrariVanLabel();
            this.dayOfMonthComboBoxEdit = new BrariVanLabeledComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Recurrence);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.startTimePicker, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.periodicityLabel, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.dayOfMonthComboBoxEdit, 2, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(150, 50);
            this.tableLayoutPanel.TabIndex = 0;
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
            // periodicityLabel
            // 
            this.periodicityLabel.AutoSize = true;
            this.periodicityLabel.Location = new System.Drawing.Point(188, 18);
            this.periodicityLabel.Margin = new System.Windows.Forms.Padding(3, 18, 3, 0);
            this.periodicityLabel.Name = "periodicityLabel";
            this.periodicityLabel.Size = new System.Drawing.Size(35, 13);
            this.periodicityLabel.TabIndex = 2;
            this.periodicityLabel.Text = "of every month";
            // 
            // dayOfMonthComboBoxEdit
            // 
            this.dayOfMonthComboBoxEdit.Caption = "Run on Day:";
            this.dayOfMonthComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSource, "Periodicity", true));
            this.dayOfMonthComboBoxEdit.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.dayOfMonthComboBoxEdit.FormKey = null;
            this.dayOfMonthComboBoxEdit.HasPaddingForErrorIcon = false;
            this.dayOfMonthComboBoxEdit.Location = new System.Drawing.Point(105, 0);
            this.dayOfMonthComboBoxEdit.Margin = new System.Windows.Forms.Padding(0);
            this.dayOfMonthComboBoxEdit.MaximumSize = new System.Drawing.Size(1000, 35);
            this.dayOfMonthComboBoxEdit.MinimumSize = new System.Drawing.Size(35, 35);
            this.dayOfMonthComboBoxEdit.Name = "dayOfMonthComboBoxEdit";
            this.dayOfMonthComboBoxEdit.Size = new System.Drawing.Size(80, 35);
            this.dayOfMonthComboBoxEdit.TabIndex = 1;
            // 
            // MonthlyRecurrenceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "MonthlyRecurrenceControl";
            this.Size = new System.Drawing.Size(150, 50);
            startTimePickerLeaf.ComponentName = "BrariVanLabeledTimePicker";
            startTimePickerLeaf.Id = 8454;
            startTimePickerLeaf.ThisComponent = this.startTimePicker;
            periodicityLabelLeaf.ComponentName = "BrariVanLabel";
            periodicityLabelLeaf.Id = 8456;
            periodicityLabelLeaf.ThisComponent = this.periodicityLabel;
            dayOfMonthComboBoxEditLeaf.ComponentName = "BrariVanLabeledComboBoxEdit";
            dayOfMonthComboBoxEditLeaf.Id = 8455;
            dayOfMonthComboBoxEditLeaf.ThisComponent = this.dayOfMonthComboBoxEdit;
            this.MetadataIds.Add(startTimePickerLeaf);
            this.MetadataIds.Add(periodicityLabelLeaf);
            this.MetadataIds.Add(dayOfMonthComboBoxEditLeaf);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
        #region Fields
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.BindingSource bindingSource;
        /// <summary>
        /// Default instance, so the control edits a valid monthly recurrence even if the caller
        /// never assigns one.
        /// </summary>
        private Recurrence _recurrence = new Recurrence(FrequencyType.Monthly);
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private BrariVanLabeledTimePicker startTimePicker;
        private BrariVanLabel periodicityLabel;
        private BrariVanLabeledComboBoxEdit dayOfMonthComboBoxEdit;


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
