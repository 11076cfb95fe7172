namespace BrariVan.Application.Framework.WinForms
{
    partial class ManageViewDialog
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ViewDefinition viewDefinition1 = new ViewDefinition();
            FieldObject iconFieldObject = new FieldObject();
            FieldObject displayTextFieldObject = new FieldObject();
            FieldObject typeFieldObject = new FieldObject();
            MetadataContainer viewsGridMetadataContainer = new MetadataContainer();
            MetadataLeaf promptLabelMetadataLeaf = new MetadataLeaf();
            MetadataLeaf renameButtonMetadataLeaf = new MetadataLeaf();
            MetadataLeaf deleteButtonMetadataLeaf = new MetadataLeaf();
            MetadataLeaf copyButtonMetadataLeaf = new MetadataLeaf();
            MetadataLeaf publishButtonMetadataLeaf = new MetadataLeaf();
            MetadataLeaf exportButtonMetadataLeaf = new MetadataLeaf();
            MetadataLeaf importButtonMetadataLeaf = new MetadataLeaf();
            MetadataLeaf helpButtonMetadataLeaf = new MetadataLeaf();
            MetadataLeaf cancelButtonMetadataLeaf = new MetadataLeaf();
            MetadataLeaf acceptButtonMetadataLeaf = new MetadataLeaf();
            MetadataContainer buttonBarMetadataContainer = new MetadataContainer();
            this.viewsGrid = new BrariVanGrid();
            this.promptLabel1 = new BrariVanLabel();
            this.renameButton = new BrariVanButton();
            this.deleteButton = new BrariVanButton();
            this.copyButton = new BrariVanButton();
            this.publishButton = new BrariVanButton();
            this.exportButton = new BrariVanButton();
            this.importButton = new BrariVanButton();
            this.manageViewsButtonBar = new DialogButtonBar();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutOrganizer1 = new TableLayoutOrganizer(this.components);
            this.exportViewDialog = new System.Windows.Forms.SaveFileDialog();
            this.importViewDialog = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // viewsGrid
            // 
            this.viewsGrid.AllowCustomizing = false;
            this.viewsGrid.AllowPreviewing = false;
            this.viewsGrid.AllowViewManagement = false;
            this.viewsGrid.AutoSize = true;
            this.viewsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewsGrid.Location = new System.Drawing.Point(0, 20);
            this.viewsGrid.Margin = new System.Windows.Forms.Padding(0);
            this.viewsGrid.MultiSelect = false;
            this.viewsGrid.Name = "viewsGrid";
            this.viewsGrid.Renderer.Source = null;
            this.tableLayoutPanel1.SetRowSpan(this.viewsGrid, 6);
            this.viewsGrid.SaveSettings = true;
            this.viewsGrid.ShowAutoFilterRow = false;
            this.viewsGrid.ShowGroupPanel = false;
            this.viewsGrid.Size = new System.Drawing.Size(436, 231);
            this.viewsGrid.TabIndex = 7;
            this.viewsGrid.UtcEnabled = false;
            iconFieldObject.FieldName = iconFieldName;
            displayTextFieldObject.FieldName = "DisplayText";
            typeFieldObject.FieldName = typeFieldName;
            viewDefinition1.DefaultFields.Add(iconFieldObject);
            viewDefinition1.DefaultFields.Add(displayTextFieldObject);
            viewDefinition1.DefaultFields.Add(typeFieldObject);
            viewDefinition1.TableName = "GridViewCollection";
            this.viewsGrid.ViewDefinitions.Add(viewDefinition1);
            this.viewsGrid.ViewKey = "ManageViewDialog.ViewsGrid";
            this.viewsGrid.ConsolidateMetadataIds();
            // 
            // promptLabel1
            // 
            this.promptLabel1.AutoSize = true;
            this.promptLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.promptLabel1.IsRequired = false;
            this.promptLabel1.Location = new System.Drawing.Point(0, 0);
            this.promptLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.promptLabel1.Name = "promptLabel1";
            this.tableLayoutPanel1.SetRowSpan(this.promptLabel1, 2);
            this.promptLabel1.Size = new System.Drawing.Size(436, 13);
            this.promptLabel1.TabIndex = 0;
            this.promptLabel1.Text = "To manage a view, select the view and click the appropriate action.";
            // 
            // renameButton
            // 
            this.renameButton.AutoSize = true;
            this.renameButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.renameButton.Location = new System.Drawing.Point(441, 20);
            this.renameButton.Margin = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.renameButton.MaximumSize = new System.Drawing.Size(200, 25);
            this.renameButton.MinimumSize = new System.Drawing.Size(75, 25);
            this.renameButton.Name = "renameButton";
            this.renameButton.Size = new System.Drawing.Size(75, 25);
            this.renameButton.TabIndex = 2;
            this.renameButton.Text = "Rename";
            this.renameButton.UseVisualStyleBackColor = true;
            this.renameButton.Click += new System.EventHandler(this.renameButtonClick);
            // 
            // deleteButton
            // 
            this.deleteButton.AutoSize = true;
            this.deleteButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.deleteButton.Location = new System.Drawing.Point(441, 53);
            this.deleteButton.Margin = new System.Windows.Forms.Padding(5, 3, 5, 5);
            this.deleteButton.MaximumSize = new System.Drawing.Size(200, 25);
            this.deleteButton.MinimumSize = new System.Drawing.Size(75, 25);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(75, 25);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.Text = "Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButtonClick);
            // 
            // copyButton
            // 
            this.copyButton.AutoSize = true;
            this.copyButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.copyButton.Location = new System.Drawing.Point(441, 86);
            this.copyButton.Margin = new System.Windows.Forms.Padding(5, 3, 5, 5);
            this.copyButton.MaximumSize = new System.Drawing.Size(200, 25);
            this.copyButton.MinimumSize = new System.Drawing.Size(75, 25);
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new System.Drawing.Size(75, 25);
            this.copyButton.TabIndex = 4;
            this.copyButton.Text = "Copy";
            this.copyButton.UseVisualStyleBackColor = true;
            this.copyButton.Click += new System.EventHandler(this.copyButtonClick);
            // 
            // publishButton
            // 
            this.publishButton.AutoSize = true;
            this.publishButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.publishButton.Location = new System.Drawing.Point(441, 119);
            this.publishButton.Margin = new System.Windows.Forms.Padding(5, 3, 5, 5);
            this.publishButton.MaximumSize = new System.Drawing.Size(200, 25);
            this.publishButton.MinimumSize = new System.Drawing.Size(75, 25);
            this.publishButton.Name = "publishButton";
            this.publishButton.Size = new System.Drawing.Size(75, 25);
            this.publishButton.TabIndex = 8;
            this.publishButton.Text = "Publish";
            this.publishButton.UseVisualStyleBackColor = true;
            this.publishButton.Click += new System.EventHandler(this.publishButtonClick);
            // 
            // exportButton
            // 
            this.exportButton.AutoSize = true;
            this.exportButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.exportButton.Location = new System.Drawing.Point(441, 152);
            this.exportButton.Margin = new System.Windows.Forms.Padding(5, 3, 5, 5);
            this.exportButton.MaximumSize = new System.Drawing.Size(200, 25);
            this.exportButton.MinimumSize = new System.Drawing.Size(75, 25);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(75, 25);
            this.exportButton.TabIndex = 5;
            this.exportButton.Text = "Export";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.exportButtonClick);
            // 
            // importButton
            // 
            this.importButton.AutoSize = true;
            this.importButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.importButton.Location = new System.Drawing.Point(441, 185);
            this.importButton.Margin = new System.Windows.Forms.Padding(5, 3, 5, 5);
            this.importButton.MaximumSize = new System.Drawing.Size(200, 25);
            this.importButton.MinimumSize = new System.Drawing.Size(75, 25);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(75, 25);
            this.importButton.TabIndex = 6;
            this.importButton.Text = "Import";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.importButtonClick);
            // 
            // manageViewsButtonBar
            // 
            this.manageViewsButtonBar.AcceptResult = System.Windows.Forms.DialogResult.OK;
            this.manageViewsButtonBar.AutoSize = true;
            this.manageViewsButtonBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.manageViewsButtonBar.CancelResult = System.Windows.Forms.DialogResult.Cancel;
            this.manageViewsButtonBar.CausesValidation = false;
            this.manageViewsButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.manageViewsButtonBar.Location = new System.Drawing.Point(10, 261);
            this.manageViewsButtonBar.Margin = new System.Windows.Forms.Padding(0);
            helpButtonMetadataLeaf.ComponentName = "helpButton";
            helpButtonMetadataLeaf.Id = 337;
            cancelButtonMetadataLeaf.ComponentName = "cancelButton";
            cancelButtonMetadataLeaf.Id = -1;
            acceptButtonMetadataLeaf.ComponentName = "acceptButton";
            acceptButtonMetadataLeaf.Id = 338;
            this.manageViewsButtonBar.MetadataIds.Add(helpButtonMetadataLeaf);
            this.manageViewsButtonBar.MetadataIds.Add(cancelButtonMetadataLeaf);
            this.manageViewsButtonBar.MetadataIds.Add(acceptButtonMetadataLeaf);
            this.manageViewsButtonBar.MinimumSize = new System.Drawing.Size(300, 23);
            this.manageViewsButtonBar.Name = "manageViewsButtonBar";
            this.manageViewsButtonBar.Padding = new System.Windows.Forms.Padding(0, 20, 5, 0);
            this.manageViewsButtonBar.Size = new System.Drawing.Size(521, 43);
            this.manageViewsButtonBar.TabIndex = 1;
            this.manageViewsButtonBar.HelpButtonClick += new System.EventHandler(this.manageViewsButtonBar_HelpButtonClick);
            this.manageViewsButtonBar.ConsolidateMetadataIds();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.viewsGrid, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.promptLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.renameButton, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.deleteButton, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.copyButton, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.publishButton, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.exportButton, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.importButton, 1, 7);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 10);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(521, 251);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutOrganizer1
            // 
            this.tableLayoutOrganizer1.IsSettingTabIndexes = true;
            // 
            // exportViewDialog
            // 
            this.exportViewDialog.DefaultExt = "xml";
            this.exportViewDialog.Filter = "View files|*.xml";
            this.exportViewDialog.SupportMultiDottedExtensions = true;
            this.exportViewDialog.Title = "Export View...";
            // 
            // importViewDialog
            // 
            this.importViewDialog.Filter = "View files|*.xml";
            this.importViewDialog.SupportMultiDottedExtensions = true;
            this.importViewDialog.Title = "Import View...";
            // 
            // ManageViewDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 314);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.manageViewsButtonBar);
            this.FormMetadataId = 330;
            this.HelpContextId = 2;
            this.MaximizeBox = false;
            viewsGridMetadataContainer.ComponentName = "BrariVanGrid";
            viewsGridMetadataContainer.ThisComponent = this.viewsGrid;
            promptLabelMetadataLeaf.ComponentName = "promptLabel1";
            promptLabelMetadataLeaf.Id = 331;
            promptLabelMetadataLeaf.ThisComponent = this.promptLabel1;
            renameButtonMetadataLeaf.ComponentName = "renameButton";
            renameButtonMetadataLeaf.Id = 332;
            renameButtonMetadataLeaf.ThisComponent = this.renameButton;
            deleteButtonMetadataLeaf.ComponentName = "deleteButton";
            deleteButtonMetadataLeaf.Id = 333;
            deleteButtonMetadataLeaf.ThisComponent = this.deleteButton;
            copyButtonMetadataLeaf.ComponentName = "copyButton";
            copyButtonMetadataLeaf.Id = 334;
            copyButtonMetadataLeaf.ThisComponent = this.copyButton;
            publishButtonMetadataLeaf.ComponentName = "publishButton";
            publishButtonMetadataLeaf.Id = 6925;
            publishButtonMetadataLeaf.ThisComponent = this.publishButton;
            exportButtonMetadataLeaf.ComponentName = "exportButton";
            exportButtonMetadataLeaf.Id = 335;
            exportButtonMetadataLeaf.ThisComponent = this.exportButton;
            importButtonMetadataLeaf.ComponentName = "importButton";
            importButtonMetadataLeaf.Id = 336;
            importButtonMetadataLeaf.ThisComponent = this.importButton;
            buttonBarMetadataContainer.ComponentName = "DialogButtonBar";
            buttonBarMetadataContainer.ThisComponent = this.manageViewsButtonBar;
            this.MetadataIds.Add(viewsGridMetadataContainer);
            this.MetadataIds.Add(promptLabelMetadataLeaf);
            this.MetadataIds.Add(renameButtonMetadataLeaf);
            this.MetadataIds.Add(deleteButtonMetadataLeaf);
            this.MetadataIds.Add(copyButtonMetadataLeaf);
            this.MetadataIds.Add(publishButtonMetadataLeaf);
            this.MetadataIds.Add(exportButtonMetadataLeaf);
            this.MetadataIds.Add(importButtonMetadataLeaf);
            this.MetadataIds.Add(buttonBarMetadataContainer);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(344, 375);
            this.Name = "ManageViewDialog";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 5, 10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ManageViewDialog";
            this.Shown += new System.EventHandler(this.ManageViewDialogOnShown);
            ((System.Configuration.IPersistComponentSettings)(this.viewsGrid)).LoadComponentSettings();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DialogButtonBar manageViewsButtonBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private BrariVanLabel promptLabel1;
        private TableLayoutOrganizer tableLayoutOrganizer1;
        private BrariVanButton renameButton;
        private BrariVanButton deleteButton;
        private BrariVanButton copyButton;
        private BrariVanButton exportButton;
        private BrariVanButton importButton;
        private BrariVanGrid viewsGrid;
        private System.Windows.Forms.SaveFileDialog exportViewDialog;
        private System.Windows.Forms.OpenFileDialog importViewDialog;
        private BrariVanButton publishButton;
    }
}
