using BrariVan.Core.BOM.Common;
using BrariVan.Core.BOM.Common.ScheduledTasks;

namespace BrariVan.Application.Framework.WinForms
{
   partial class DailyRecurrenceControl
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if(disposing && (components != null))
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
         MetadataLeaf metadataLeaf1 = new MetadataLeaf();
         MetadataLeaf metadataLeaf2 = new MetadataLeaf();
         MetadataLeaf metadataLeaf3 = new MetadataLeaf();
         this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
         this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
         this.periodicityNumericUpDown = new BrariVanLabeledSpinEdit();
         this.startTimePicker = new BrariVanLabeledTimePicker();
         this.periodicityLabel = new BrariVanLabel();
         ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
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
         this.tableLayoutPanel.Controls.Add(this.periodicityNumericUpDown, 2, 0);
         this.tableLayoutPanel.Controls.Add(this.startTimePicker, 0, 0);
         this.tableLayoutPanel.Controls.Add(this.periodicityLabel, 3, 0);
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
         // periodicityLabel
         // 
         this.periodicityLabel.AutoSize = true;
         this.periodicityLabel.Location = new System.Drawing.Point(188, 18);
         this.periodicityLabel.Margin = new System.Windows.Forms.Padding(3, 18, 3, 0);
         this.periodicityLabel.Name = "periodicityLabel";
         this.periodicityLabel.Size = new System.Drawing.Size(35, 13);
         this.periodicityLabel.TabIndex = 2;
         this.periodicityLabel.Text = "day(s)";
         // 
         // DailyRecurrenceControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.tableLayoutPanel);
         this.Name = "DailyRecurrenceControl";
         this.Size = new System.Drawing.Size(150, 50);
         metadataLeaf1.ComponentName = "BrariVanLabeledSpinEdit";
         metadataLeaf1.Id = 8452;
         metadataLeaf1.ThisComponent = this.periodicityNumericUpDown;
         metadataLeaf2.ComponentName = "BrariVanLabeledTimePicker";
         metadataLeaf2.Id = 8451;
         metadataLeaf2.ThisComponent = this.startTimePicker;
         metadataLeaf3.ComponentName = "BrariVanLabel";
         metadataLeaf3.Id = 8453;
         metadataLeaf3.ThisComponent = this.periodicityLabel;
         this.MetadataIds.Add(metadataLeaf1);
         this.MetadataIds.Add(metadataLeaf2);
         this.MetadataIds.Add(metadataLeaf3);
         ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.BindingSource bindingSource;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
      private BrariVanLabeledSpinEdit periodicityNumericUpDown;
      private BrariVanLabeledTimePicker startTimePicker;
      private BrariVanLabel periodicityLabel;
   }
}
