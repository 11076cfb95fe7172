namespace BrariVan.Application.Framework.WinForms
{
    partial class MultiConditionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf3 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf1 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf2 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            this.deleteButton2 = new BrariVan.Application.Framework.WinForms.BrariVanButton();
            this.andOrButton = new BrariVan.Application.Framework.WinForms.BrariVanButton();
            this.deleteButton1 = new BrariVan.Application.Framework.WinForms.BrariVanButton();
            this.operatorComboBox2 = new BrariVan.Application.Framework.WinForms.BrariVanComboBoxEdit();
            this.operatorComboBox1 = new BrariVan.Application.Framework.WinForms.BrariVanComboBoxEdit();
            this.andOrComboBox1 = new BrariVan.Application.Framework.WinForms.BrariVanComboBoxEdit();
            this.fieldComboBox1 = new BrariVan.Application.Framework.WinForms.BrariVanLookUpEdit();
            this.fieldComboBox2 = new BrariVan.Application.Framework.WinForms.BrariVanLookUpEdit();
            this.valueComboBox2 = new BrariVan.Application.Framework.WinForms.BrariVanComboBoxEdit();
            this.valueComboBox1 = new BrariVan.Application.Framework.WinForms.BrariVanComboBoxEdit();
            this.conditionLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutOrganizer1 = new BrariVan.Application.Framework.WinForms.TableLayoutOrganizer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.operatorComboBox2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operatorComboBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.andOrComboBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldComboBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldComboBox2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueComboBox2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueComboBox1.Properties)).BeginInit();
            this.conditionLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // deleteButton2
            // 
            this.deleteButton2.Location = new System.Drawing.Point(674, 33);
            this.deleteButton2.Margin = new System.Windows.Forms.Padding(8, 10, 5, 0);
            this.deleteButton2.MaximumSize = new System.Drawing.Size(200, 23);
            this.deleteButton2.MinimumSize = new System.Drawing.Size(75, 23);
            this.deleteButton2.Name = "deleteButton2";
            this.deleteButton2.Size = new System.Drawing.Size(75, 23);
            this.deleteButton2.TabIndex = 9;
            this.deleteButton2.Text = "Delete";
            this.deleteButton2.UseVisualStyleBackColor = true;
            this.deleteButton2.Click += new System.EventHandler(this.DeleteRowClick);
            // 
            // andOrButton
            // 
            this.andOrButton.Location = new System.Drawing.Point(569, 33);
            this.andOrButton.Margin = new System.Windows.Forms.Padding(8, 10, 0, 0);
            this.andOrButton.MaximumSize = new System.Drawing.Size(200, 23);
            this.andOrButton.MinimumSize = new System.Drawing.Size(75, 23);
            this.andOrButton.Name = "andOrButton";
            this.andOrButton.Size = new System.Drawing.Size(75, 23);
            this.andOrButton.TabIndex = 8;
            this.andOrButton.Text = "and/or";
            this.andOrButton.UseVisualStyleBackColor = true;
            this.andOrButton.Click += new System.EventHandler(this.AddRowClick);
            // 
            // deleteButton1
            // 
            this.deleteButton1.Location = new System.Drawing.Point(674, 0);
            this.deleteButton1.Margin = new System.Windows.Forms.Padding(8, 0, 5, 0);
            this.deleteButton1.MaximumSize = new System.Drawing.Size(200, 23);
            this.deleteButton1.MinimumSize = new System.Drawing.Size(75, 23);
            this.deleteButton1.Name = "deleteButton1";
            this.deleteButton1.Size = new System.Drawing.Size(75, 23);
            this.deleteButton1.TabIndex = 4;
            this.deleteButton1.Text = "Delete";
            this.deleteButton1.UseVisualStyleBackColor = true;
            this.deleteButton1.Click += new System.EventHandler(this.DeleteRowClick);
            // 
            // operatorComboBox2
            // 
            this.operatorComboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.operatorComboBox2.Location = new System.Drawing.Point(195, 33);
            this.operatorComboBox2.Margin = new System.Windows.Forms.Padding(8, 10, 22, 0);
            this.operatorComboBox2.Name = "operatorComboBox2";
            this.operatorComboBox2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.operatorComboBox2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.operatorComboBox2.Size = new System.Drawing.Size(157, 20);
            this.operatorComboBox2.TabIndex = 6;
            this.operatorComboBox2.SelectedIndexChanged += new System.EventHandler(this.OperatorChanged);
            // 
            // operatorComboBox1
            // 
            this.operatorComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.operatorComboBox1.Location = new System.Drawing.Point(195, 0);
            this.operatorComboBox1.Margin = new System.Windows.Forms.Padding(8, 0, 22, 0);
            this.operatorComboBox1.Name = "operatorComboBox1";
            this.operatorComboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.operatorComboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.operatorComboBox1.Size = new System.Drawing.Size(157, 20);
            this.operatorComboBox1.TabIndex = 1;
            this.operatorComboBox1.SelectedIndexChanged += new System.EventHandler(this.OperatorChanged);
            // 
            // andOrComboBox1
            // 
            this.andOrComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.andOrComboBox1.Location = new System.Drawing.Point(569, 0);
            this.andOrComboBox1.Margin = new System.Windows.Forms.Padding(8, 0, 22, 0);
            this.andOrComboBox1.Name = "andOrComboBox1";
            this.andOrComboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.andOrComboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.andOrComboBox1.Size = new System.Drawing.Size(75, 20);
            this.andOrComboBox1.TabIndex = 3;
            // 
            // fieldComboBox1
            // 
            this.fieldComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.fieldComboBox1.Location = new System.Drawing.Point(0, 0);
            this.fieldComboBox1.Margin = new System.Windows.Forms.Padding(0, 0, 22, 0);
            this.fieldComboBox1.Name = "fieldComboBox1";
            this.fieldComboBox1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.fieldComboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fieldComboBox1.Properties.DataSource = null;
            this.fieldComboBox1.Properties.HotBrariVanems = true;
            this.fieldComboBox1.Size = new System.Drawing.Size(165, 20);
            this.fieldComboBox1.TabIndex = 0;
            this.fieldComboBox1.EditValueChanged += new System.EventHandler(this.FieldChanged);
            // 
            // fieldComboBox2
            // 
            this.fieldComboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.fieldComboBox2.Location = new System.Drawing.Point(0, 33);
            this.fieldComboBox2.Margin = new System.Windows.Forms.Padding(0, 10, 22, 0);
            this.fieldComboBox2.Name = "fieldComboBox2";
            this.fieldComboBox2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.fieldComboBox2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fieldComboBox2.Properties.DataSource = null;
            this.fieldComboBox2.Properties.HotBrariVanems = true;
            this.fieldComboBox2.Size = new System.Drawing.Size(165, 20);
            this.fieldComboBox2.TabIndex = 5;
            this.fieldComboBox2.EditValueChanged += new System.EventHandler(this.FieldChanged);
            // 
            // valueComboBox2
            // 
            this.valueComboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.valueComboBox2.Enabled = false;
            this.valueComboBox2.Location = new System.Drawing.Point(382, 33);
            this.valueComboBox2.Margin = new System.Windows.Forms.Padding(8, 10, 22, 0);
            this.valueComboBox2.Name = "valueComboBox2";
            this.valueComboBox2.Properties.AutoComplete = false;
            this.valueComboBox2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.valueComboBox2.Size = new System.Drawing.Size(157, 20);
            this.valueComboBox2.TabIndex = 7;
            // 
            // valueComboBox1
            // 
            this.valueComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.valueComboBox1.Enabled = false;
            this.valueComboBox1.Location = new System.Drawing.Point(382, 0);
            this.valueComboBox1.Margin = new System.Windows.Forms.Padding(8, 0, 22, 0);
            this.valueComboBox1.Name = "valueComboBox1";
            this.valueComboBox1.Properties.AutoComplete = false;
            this.valueComboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.valueComboBox1.Size = new System.Drawing.Size(157, 20);
            this.valueComboBox1.TabIndex = 2;
            // 
            // conditionLayoutPanel
            // 
            this.conditionLayoutPanel.AutoSize = true;
            this.conditionLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.conditionLayoutPanel.ColumnCount = 5;
            this.conditionLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.conditionLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.conditionLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.conditionLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.conditionLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.conditionLayoutPanel.Controls.Add(this.deleteButton2, 4, 1);
            this.conditionLayoutPanel.Controls.Add(this.andOrButton, 3, 1);
            this.conditionLayoutPanel.Controls.Add(this.valueComboBox2, 2, 1);
            this.conditionLayoutPanel.Controls.Add(this.operatorComboBox2, 1, 1);
            this.conditionLayoutPanel.Controls.Add(this.valueComboBox1, 2, 0);
            this.conditionLayoutPanel.Controls.Add(this.operatorComboBox1, 1, 0);
            this.conditionLayoutPanel.Controls.Add(this.deleteButton1, 4, 0);
            this.conditionLayoutPanel.Controls.Add(this.andOrComboBox1, 3, 0);
            this.conditionLayoutPanel.Controls.Add(this.fieldComboBox1, 0, 0);
            this.conditionLayoutPanel.Controls.Add(this.fieldComboBox2, 0, 1);
            this.conditionLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.conditionLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.conditionLayoutPanel.Name = "conditionLayoutPanel";
            this.conditionLayoutPanel.RowCount = 2;
            this.conditionLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.conditionLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.conditionLayoutPanel.Size = new System.Drawing.Size(754, 56);
            this.conditionLayoutPanel.TabIndex = 0;
            // 
            // tableLayoutOrganizer1
            // 
            this.tableLayoutOrganizer1.IsSettingTabIndexes = true;
            // 
            // MultiConditionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.conditionLayoutPanel);
            metadataLeaf3.ComponentName = "deleteButton2";
            metadataLeaf3.Id = 346;
            metadataLeaf3.ThisComponent = this.deleteButton2;
            metadataLeaf1.ComponentName = "andOrButton";
            metadataLeaf1.Id = 345;
            metadataLeaf1.ThisComponent = this.andOrButton;
            metadataLeaf2.ComponentName = "deleteButton1";
            metadataLeaf2.Id = 346;
            metadataLeaf2.ThisComponent = this.deleteButton1;
            this.MetadataIds.Add(metadataLeaf3);
            this.MetadataIds.Add(metadataLeaf1);
            this.MetadataIds.Add(metadataLeaf2);
            this.Name = "MultiConditionControl";
            this.Size = new System.Drawing.Size(754, 56);
            this.ConsolidateMetadataIds();
            ((System.ComponentModel.ISupportInitialize)(this.operatorComboBox2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operatorComboBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.andOrComboBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldComboBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldComboBox2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueComboBox2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueComboBox1.Properties)).EndInit();
            this.conditionLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel conditionLayoutPanel;
        private BrariVanButton deleteButton2;
        private BrariVanButton andOrButton;
        private BrariVanComboBoxEdit valueComboBox2;
        private BrariVanComboBoxEdit operatorComboBox2;
        private BrariVanComboBoxEdit valueComboBox1;
        private BrariVanComboBoxEdit operatorComboBox1;
        private BrariVanButton deleteButton1;
        private BrariVanComboBoxEdit andOrComboBox1;
        private TableLayoutOrganizer tableLayoutOrganizer1;
        private BrariVanLookUpEdit fieldComboBox1;
        private BrariVanLookUpEdit fieldComboBox2;
    }
}
