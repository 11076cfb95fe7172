namespace BrariVan.Application.Framework.WinForms
{
    partial class RecurrenceControl
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel radioButtonPanel;
        private BrariVanRadioButton hourlyRadioButton;
        private BrariVanRadioButton dailyRadioButton;
        private BrariVanRadioButton weeklyRadioButton;
        private BrariVanRadioButton monthlyRadioButton;
        private System.Windows.Forms.GroupBox separatorGroupBox;
        private System.Windows.Forms.TableLayoutPanel separatorTableLayoutPanel;
        private BrariVan.Application.Framework.WinForms.DailyRecurrenceControl dailyRecurrenceControl;
        private HourlyRecurrenceControl hourlyRecurrenceControl;
        private MonthlyRecurrenceControl monthlyRecurrenceControl;
        private BrariVan.Application.Framework.WinForms.WeeklyRecurrenceControl weeklyRecurrenceControl;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.radioButtonPanel = new System.Windows.Forms.Panel();
            this.hourlyRadioButton = new BrariVan.Application.Framework.WinForms.BrariVanRadioButton();
            this.dailyRadioButton = new BrariVan.Application.Framework.WinForms.BrariVanRadioButton();
            this.weeklyRadioButton = new BrariVan.Application.Framework.WinForms.BrariVanRadioButton();
            this.monthlyRadioButton = new BrariVan.Application.Framework.WinForms.BrariVanRadioButton();
            this.separatorTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.separatorGroupBox = new System.Windows.Forms.GroupBox();
            this.dailyRecurrenceControl = new BrariVan.Application.Framework.WinForms.DailyRecurrenceControl();
            this.hourlyRecurrenceControl = new BrariVan.Application.Framework.WinForms.HourlyRecurrenceControl();
            this.monthlyRecurrenceControl = new BrariVan.Application.Framework.WinForms.MonthlyRecurrenceControl();
            this.weeklyRecurrenceControl = new BrariVan.Application.Framework.WinForms.WeeklyRecurrenceControl();
            var btnHourly = new MetadataLeaf();
            var btnDaily = new MetadataLeaf();
            var btnWeekly = new MetadataLeaf();
            var btnMonthly = new MetadataLeaf();

            this.separatorTableLayoutPanel.SuspendLayout();
            this.radioButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonPanel
            // 
            this.radioButtonPanel.AutoSize = true;
            this.radioButtonPanel.Controls.Add(this.hourlyRadioButton);
            this.radioButtonPanel.Controls.Add(this.dailyRadioButton);
            this.radioButtonPanel.Controls.Add(this.weeklyRadioButton);
            this.radioButtonPanel.Controls.Add(this.monthlyRadioButton);
            this.radioButtonPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioButtonPanel.Location = new System.Drawing.Point(0, 0);
            this.radioButtonPanel.Name = "radioButtonPanel";
            this.radioButtonPanel.Size = new System.Drawing.Size(0, 190);
            this.radioButtonPanel.TabIndex = 7;
            // 
            // hourlyRadioButton
            // 
            this.hourlyRadioButton.AutoSize = true;
            this.hourlyRadioButton.Checked = true;
            this.hourlyRadioButton.Location = new System.Drawing.Point(3, 3);
            this.hourlyRadioButton.Name = "hourlyRadioButton";
            this.hourlyRadioButton.Padding = new System.Windows.Forms.Padding(0, 13, 0, 3);
            this.hourlyRadioButton.Size = new System.Drawing.Size(55, 33);
            this.hourlyRadioButton.TabIndex = 0;
            this.hourlyRadioButton.TabStop = true;
            this.hourlyRadioButton.Text = "Hourly";
            this.hourlyRadioButton.UseVisualStyleBackColor = true;
            this.hourlyRadioButton.CheckedChanged += new System.EventHandler(this.hourlyRadioButton_CheckedChanged);
            // 
            // dailyRadioButton
            // 
            this.dailyRadioButton.AutoSize = true;
            this.dailyRadioButton.Location = new System.Drawing.Point(3, 42);
            this.dailyRadioButton.Name = "dailyRadioButton";
            this.dailyRadioButton.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.dailyRadioButton.Size = new System.Drawing.Size(48, 23);
            this.dailyRadioButton.TabIndex = 1;
            this.dailyRadioButton.Text = "Daily";
            this.dailyRadioButton.UseVisualStyleBackColor = true;
            this.dailyRadioButton.CheckedChanged += new System.EventHandler(this.dailyRadioButton_CheckedChanged);
            // 
            // weeklyRadioButton
            // 
            this.weeklyRadioButton.AutoSize = true;
            this.weeklyRadioButton.Checked = false;
            this.weeklyRadioButton.Location = new System.Drawing.Point(3, 71);
            this.weeklyRadioButton.Name = "weeklyRadioButton";
            this.weeklyRadioButton.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.weeklyRadioButton.Size = new System.Drawing.Size(55, 33);
            this.weeklyRadioButton.TabIndex = 2;
            this.weeklyRadioButton.TabStop = true;
            this.weeklyRadioButton.Text = "Weekly";
            this.weeklyRadioButton.UseVisualStyleBackColor = true;
            this.weeklyRadioButton.CheckedChanged += new System.EventHandler(this.weeklyRadioButton_CheckedChanged);
            // 
            // monthlyRadioButton
            // 
            this.monthlyRadioButton.AutoSize = true;
            this.monthlyRadioButton.Location = new System.Drawing.Point(3, 100);
            this.monthlyRadioButton.Name = "monthlyRadioButton";
            this.monthlyRadioButton.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.monthlyRadioButton.Size = new System.Drawing.Size(62, 23);
            this.monthlyRadioButton.TabIndex = 3;
            this.monthlyRadioButton.Text = "Monthly";
            this.monthlyRadioButton.UseVisualStyleBackColor = true;
            this.monthlyRadioButton.CheckedChanged += new System.EventHandler(this.monthlyRadioButton_CheckedChanged);
            // 
            // separatorTableLayoutPanel
            // 
            this.separatorTableLayoutPanel.AutoSize = true;
            this.separatorTableLayoutPanel.ColumnCount = 1;
            this.separatorTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.separatorTableLayoutPanel.Controls.Add(this.separatorGroupBox, 0, 0);
            this.separatorTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.separatorTableLayoutPanel.Location = new System.Drawing.Point(78, 13);
            this.separatorTableLayoutPanel.Name = "separatorTableLayoutPanel";
            this.separatorTableLayoutPanel.RowCount = 1;
            this.separatorTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.separatorTableLayoutPanel.Size = new System.Drawing.Size(10, 125);
            this.separatorTableLayoutPanel.TabIndex = 3;
            // 
            // separatorGroupBox
            // 
            this.separatorGroupBox.Location = new System.Drawing.Point(3, 0);
            this.separatorGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 5, 0);
            this.separatorGroupBox.Name = "separatorGroupBox";
            this.separatorGroupBox.Size = new System.Drawing.Size(2, 125);
            this.separatorGroupBox.TabIndex = 3;
            this.separatorGroupBox.TabStop = false;
            // 
            // hourlyRecurrenceControl
            // 
            this.hourlyRecurrenceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hourlyRecurrenceControl.Location = new System.Drawing.Point(88, 0);
            this.hourlyRecurrenceControl.Padding = new System.Windows.Forms.Padding(0);
            this.hourlyRecurrenceControl.Name = "hourlyRecurrenceControl";
            // 
            // dailyRecurrenceControl
            // 
            this.dailyRecurrenceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dailyRecurrenceControl.Location = new System.Drawing.Point(88, 0);
            this.dailyRecurrenceControl.Padding = new System.Windows.Forms.Padding(0, 29, 0, 0);
            this.dailyRecurrenceControl.Name = "dailyRecurrenceControl";
            // 
            // weeklyRecurrenceControl
            // 
            this.weeklyRecurrenceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weeklyRecurrenceControl.Location = new System.Drawing.Point(88, 0);
            this.weeklyRecurrenceControl.Padding = new System.Windows.Forms.Padding(0, 29, 0, 0);
            this.weeklyRecurrenceControl.Name = "weeklyRecurrenceControl";
            // 
            // monthlyRecurrenceControl
            // 
            this.monthlyRecurrenceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monthlyRecurrenceControl.Location = new System.Drawing.Point(88, 0);
            this.monthlyRecurrenceControl.Padding = new System.Windows.Forms.Padding(0, 87, 0, 0);
            this.monthlyRecurrenceControl.Name = "monthlyRecurrenceControl";

            btnDaily.ComponentName = "dailyRadioButton";
            btnDaily.Id = 9057;
            btnDaily.ThisComponent = this.dailyRadioButton;

            btnHourly.ComponentName = "hourlyRadioButton";
            btnHourly.Id = 9058;
            btnHourly.ThisComponent = this.hourlyRadioButton;

            btnMonthly.ComponentName = "monthlyRadioButton";
            btnMonthly.Id = 9059;
            btnMonthly.ThisComponent = this.monthlyRadioButton;

            btnWeekly.ComponentName = "weeklyRadioButton";
            btnWeekly.Id = 9060;
            btnWeekly.ThisComponent = this.weeklyRadioButton;


            this.MetadataIds.Add(btnDaily);
            this.MetadataIds.Add(btnHourly);
            this.MetadataIds.Add(btnMonthly);
            this.MetadataIds.Add(btnWeekly);
            // 
            // RecurrenceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hourlyRecurrenceControl);
            this.Controls.Add(this.dailyRecurrenceControl);
            this.Controls.Add(this.weeklyRecurrenceControl);
            this.Controls.Add(this.monthlyRecurrenceControl);
            this.Controls.Add(this.separatorTableLayoutPanel);
            this.Controls.Add(this.radioButtonPanel);
            this.Name = "RecurrenceControl";
            this.ConsolidateMetadataIds();
            this.separatorTableLayoutPanel.ResumeLayout(false);
            this.radioButtonPanel.ResumeLayout(false);
            this.radioButtonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
