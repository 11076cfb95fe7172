namespace BrariVan.Application.Framework.WinForms
{
    partial class BrariVanListPickerControl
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
            if (disposing && components != null)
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
            MetadataContainer pickedListGridMenuContainer = new MetadataContainer();
            MetadataLinkableContainer pickedListGridMenuLink = new MetadataLinkableContainer();
            ViewDefinition pickedListViewDefinition = new ViewDefinition();
            MetadataContainer sourceListGridMenuContainer = new MetadataContainer();
            MetadataLinkableContainer sourceListGridMenuLink = new MetadataLinkableContainer();
            ViewDefinition sourceListViewDefinition = new ViewDefinition();
            MetadataLeaf pickedListLabelLeaf = new MetadataLeaf();
            MetadataLeaf sourceListLabelLeaf = new MetadataLeaf();
            MetadataLeaf selectOneButtonLeaf = new MetadataLeaf();
            MetadataLeaf removeOneButtonLeaf = new MetadataLeaf();
            MetadataContainer pickedListGridContainer = new MetadataContainer();
            MetadataContainer sourceListGridContainer = new MetadataContainer();
            this.pickedListLabel = new BrariVanLabel();
            this.sourceListLabel = new BrariVanLabel();
            this.selectOneButton = new BrariVanButton();
            this.removeOneButton = new BrariVanButton();
            this.pickedListGrid = new BrariVanGrid();
            this.sourceListGrid = new BrariVanGrid();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutOrganizer1 = new TableLayoutOrganizer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pickedListLabel
            // 
            this.pickedListLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pickedListLabel.AutoSize = true;
            this.pickedListLabel.Location = new System.Drawing.Point(348, 0);
            this.pickedListLabel.Margin = new System.Windows.Forms.Padding(10, 0, 5, 0);
            this.pickedListLabel.Name = "pickedListLabel";
            this.pickedListLabel.Size = new System.Drawing.Size(238, 13);
            this.pickedListLabel.TabIndex = 1;
            this.pickedListLabel.Text = "Technicians to Notify:";
            // 
            // sourceListLabel
            // 
            this.sourceListLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.sourceListLabel.AutoSize = true;
            this.sourceListLabel.Location = new System.Drawing.Point(0, 0);
            this.sourceListLabel.Margin = new System.Windows.Forms.Padding(0);
            this.sourceListLabel.Name = "sourceListLabel";
            this.sourceListLabel.Size = new System.Drawing.Size(253, 13);
            this.sourceListLabel.TabIndex = 0;
            this.sourceListLabel.Text = "Available Technicians:";
            // 
            // selectOneButton
            // 
            this.selectOneButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.selectOneButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.selectOneButton.Enabled = false;
            this.selectOneButton.Location = new System.Drawing.Point(263, 53);
            this.selectOneButton.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.selectOneButton.MaximumSize = new System.Drawing.Size(200, 23);
            this.selectOneButton.MinimumSize = new System.Drawing.Size(75, 23);
            this.selectOneButton.Name = "selectOneButton";
            this.selectOneButton.Size = new System.Drawing.Size(75, 23);
            this.selectOneButton.TabIndex = 5;
            this.selectOneButton.Text = "Add ->";
            this.selectOneButton.UseVisualStyleBackColor = true;
            this.selectOneButton.Click += new System.EventHandler(this.OnSelectItems);
            // 
            // removeOneButton
            // 
            this.removeOneButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.removeOneButton.AutoSize = true;
            this.removeOneButton.Enabled = false;
            this.removeOneButton.Location = new System.Drawing.Point(263, 86);
            this.removeOneButton.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.removeOneButton.MaximumSize = new System.Drawing.Size(200, 23);
            this.removeOneButton.MinimumSize = new System.Drawing.Size(75, 23);
            this.removeOneButton.Name = "removeOneButton";
            this.removeOneButton.Size = new System.Drawing.Size(75, 23);
            this.removeOneButton.TabIndex = 7;
            this.removeOneButton.Text = "<- Remove";
            this.removeOneButton.UseVisualStyleBackColor = true;
            this.removeOneButton.Click += new System.EventHandler(this.OnUnSelectItems);
            // 
            // pickedListGrid
            // 
            this.pickedListGrid.AllowColumnMenu = false;
            this.pickedListGrid.AllowCustomizing = false;
            this.pickedListGrid.AllowFiltering = false;
            this.pickedListGrid.AllowPreviewing = false;
            this.pickedListGrid.AllowViewManagement = false;
            this.pickedListGrid.AutoSaveViews = false;
            this.pickedListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pickedListGrid.Location = new System.Drawing.Point(348, 15);
            this.pickedListGrid.Margin = new System.Windows.Forms.Padding(10, 2, 5, 0);
            pickedListGridMenuContainer.ComponentName = "internalMenuStrip";
            pickedListGridMenuLink.ComponentName = null;
            pickedListGridMenuLink.Id = -1;
            pickedListGridMenuContainer.MetadataIds.Add(pickedListGridMenuLink);
            this.pickedListGrid.MetadataIds.Add(pickedListGridMenuContainer);
            this.pickedListGrid.Name = "pickedListGrid";
            this.pickedListGrid.Renderer.Source = null;
            this.tableLayoutPanel1.SetRowSpan(this.pickedListGrid, 4);
            this.pickedListGrid.SaveSettings = true;
            this.pickedListGrid.ShowAutoFilterRow = false;
            this.pickedListGrid.ShowGroupPanel = false;
            this.pickedListGrid.ShowIndicator = false;
            this.pickedListGrid.Size = new System.Drawing.Size(238, 362);
            this.pickedListGrid.TabIndex = 4;
            pickedListViewDefinition.TableName = "PickedList.All";
            this.pickedListGrid.ViewDefinitions.Add(pickedListViewDefinition);
            this.pickedListGrid.ViewManagementType = ViewManagementType.Limited;
            this.pickedListGrid.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnPickedListSelectionChanged);
            this.pickedListGrid.ConsolidateMetadataIds();
            // 
            // sourceListGrid
            // 
            this.sourceListGrid.AllowColumnMenu = false;
            this.sourceListGrid.AllowCustomizing = false;
            this.sourceListGrid.AllowPreviewing = false;
            this.sourceListGrid.AllowViewManagement = false;
            this.sourceListGrid.AutoSaveViews = false;
            this.sourceListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceListGrid.Location = new System.Drawing.Point(0, 15);
            this.sourceListGrid.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            sourceListGridMenuContainer.ComponentName = "internalMenuStrip";
            sourceListGridMenuLink.ComponentName = null;
            sourceListGridMenuLink.Id = -1;
            sourceListGridMenuContainer.MetadataIds.Add(sourceListGridMenuLink);
            this.sourceListGrid.MetadataIds.Add(sourceListGridMenuContainer);
            this.sourceListGrid.Name = "sourceListGrid";
            this.sourceListGrid.Renderer.Source = null;
            this.tableLayoutPanel1.SetRowSpan(this.sourceListGrid, 4);
            this.sourceListGrid.SaveSettings = true;
            this.sourceListGrid.ShowAutoFilterRow = false;
            this.sourceListGrid.ShowGroupPanel = false;
            this.sourceListGrid.ShowIndicator = false;
            this.sourceListGrid.Size = new System.Drawing.Size(253, 362);
            this.sourceListGrid.TabIndex = 2;
            sourceListViewDefinition.TableName = "SourceList.All";
            this.sourceListGrid.ViewDefinitions.Add(sourceListViewDefinition);
            this.sourceListGrid.ViewManagementType = ViewManagementType.Limited;
            this.sourceListGrid.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSourceGridSelectionChanged);
            this.sourceListGrid.ConsolidateMetadataIds();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.pickedListLabel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.sourceListLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.selectOneButton, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.removeOneButton, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.pickedListGrid, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.sourceListGrid, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(591, 377);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutOrganizer1
            // 
            this.tableLayoutOrganizer1.IsSettingTabIndexes = true;
            // 
            // BrariVanListPickerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            pickedListLabelLeaf.ComponentName = "pickedListLabel";
            pickedListLabelLeaf.Id = -1;
            pickedListLabelLeaf.ThisComponent = this.pickedListLabel;
            sourceListLabelLeaf.ComponentName = "sourceListLabel";
            sourceListLabelLeaf.Id = -1;
            sourceListLabelLeaf.ThisComponent = this.sourceListLabel;
            selectOneButtonLeaf.ComponentName = "selectOneButton";
            selectOneButtonLeaf.Id = 3610;
            selectOneButtonLeaf.ThisComponent = this.selectOneButton;
            removeOneButtonLeaf.ComponentName = "removeOneButton";
            removeOneButtonLeaf.Id = 3611;
            removeOneButtonLeaf.ThisComponent = this.removeOneButton;
            pickedListGridContainer.ComponentName = "BrariVanGrid";
            pickedListGridContainer.MetadataIds.Add(pickedListGridMenuContainer);
            pickedListGridContainer.ThisComponent = this.pickedListGrid;
            sourceListGridContainer.ComponentName = "BrariVanGrid";
            sourceListGridContainer.MetadataIds.Add(sourceListGridMenuContainer);
            sourceListGridContainer.ThisComponent = this.sourceListGrid;
            this.MetadataIds.Add(pickedListLabelLeaf);
            this.MetadataIds.Add(sourceListLabelLeaf);
            this.MetadataIds.Add(selectOneButtonLeaf);
            this.MetadataIds.Add(removeOneButtonLeaf);
            this.MetadataIds.Add(pickedListGridContainer);
            this.MetadataIds.Add(sourceListGridContainer);
            this.MinimumSize = new System.Drawing.Size(288, 179);
            this.Name = "BrariVanListPickerControl";
            this.Size = new System.Drawing.Size(591, 377);
            this.ConsolidateMetadataIds();
            ((System.Configuration.IPersistComponentSettings)(this.pickedListGrid)).LoadComponentSettings();
            ((System.Configuration.IPersistComponentSettings)(this.sourceListGrid)).LoadComponentSettings();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private BrariVanLabel pickedListLabel;
        private BrariVanLabel sourceListLabel;
        private TableLayoutOrganizer tableLayoutOrganizer1;
        private BrariVanGrid pickedListGrid;
        private BrariVanGrid sourceListGrid;
        private BrariVanButton removeOneButton;
        private BrariVanButton selectOneButton;
    }
}
