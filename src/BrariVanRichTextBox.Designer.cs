namespace BrariVan.Application.Framework.WinForms
{
    partial class BrariVanRichTextBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            MetadataLinkableContainer cutMetadataLinkableContainer = new MetadataLinkableContainer();
            MetadataLinkableContainer copyMetadataLinkableContainer = new MetadataLinkableContainer();
            MetadataLinkableContainer pasteMetadataLinkableContainer = new MetadataLinkableContainer();
            MetadataLinkableContainer deleteMetadataLinkableContainer = new MetadataLinkableContainer();
            MetadataLinkableContainer selectAllMetadataLinkableContainer = new MetadataLinkableContainer();
            this.cutToolStripMenuItem = new BrariVanToolStripMenuItem();
            this.copyToolStripMenuItem = new BrariVanToolStripMenuItem();
            this.pasteToolStripMenuItem = new BrariVanToolStripMenuItem();
            this.deleteToolStripMenuItem = new BrariVanToolStripMenuItem();
            this.selectAllToolStripMenuItem = new BrariVanToolStripMenuItem();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.richTextBoxContextMenuStrip = new BrariVanContextMenuStrip(this.components);
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.backgroundPanel = new System.Windows.Forms.Panel();
            this.richTextBoxContextMenuStrip.SuspendLayout();
            this.backgroundPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0);
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(103, 20);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0);
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(103, 20);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0);
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(103, 20);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0);
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(103, 20);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0);
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(103, 20);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // richTextBox
            // 
            this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox.ContextMenuStrip = this.richTextBoxContextMenuStrip;
            this.richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox.Location = new System.Drawing.Point(0, 0);
            this.richTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(157, 108);
            this.richTextBox.TabIndex = 1;
            this.richTextBox.Text = "";
            this.richTextBox.Enter += new System.EventHandler(this.richTextBox_Enter);
            this.richTextBox.TextChanged += new System.EventHandler(this.richTextBox_TextChanged);
            // 
            // richTextBoxContextMenuStrip
            // 
            this.richTextBoxContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator1,
            this.selectAllToolStripMenuItem});
            cutMetadataLinkableContainer.ComponentName = null;
            cutMetadataLinkableContainer.Id = -1;
            cutMetadataLinkableContainer.ThisComponent = this.cutToolStripMenuItem;
            copyMetadataLinkableContainer.ComponentName = null;
            copyMetadataLinkableContainer.Id = -1;
            copyMetadataLinkableContainer.ThisComponent = this.copyToolStripMenuItem;
            pasteMetadataLinkableContainer.ComponentName = null;
            pasteMetadataLinkableContainer.Id = -1;
            pasteMetadataLinkableContainer.ThisComponent = this.pasteToolStripMenuItem;
            deleteMetadataLinkableContainer.ComponentName = null;
            deleteMetadataLinkableContainer.Id = -1;
            deleteMetadataLinkableContainer.ThisComponent = this.deleteToolStripMenuItem;
            selectAllMetadataLinkableContainer.ComponentName = null;
            selectAllMetadataLinkableContainer.Id = -1;
            selectAllMetadataLinkableContainer.ThisComponent = this.selectAllToolStripMenuItem;
            this.richTextBoxContextMenuStrip.MetadataIds.Add(cutMetadataLinkableContainer);
            this.richTextBoxContextMenuStrip.MetadataIds.Add(copyMetadataLinkableContainer);
            this.richTextBoxContextMenuStrip.MetadataIds.Add(pasteMetadataLinkableContainer);
            this.richTextBoxContextMenuStrip.MetadataIds.Add(deleteMetadataLinkableContainer);
            this.richTextBoxContextMenuStrip.MetadataIds.Add(selectAllMetadataLinkableContainer);
            this.richTextBoxContextMenuStrip.Name = "contextMenuStrip1";
            this.richTextBoxContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.richTextBoxContextMenuStrip.ShowImageMargin = false;
            this.richTextBoxContextMenuStrip.ShowItemToolTips = false;
            this.richTextBoxContextMenuStrip.Size = new System.Drawing.Size(104, 110);
            this.richTextBoxContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.richTextBoxContextMenuStrip_Opening);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(100, 6);
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundPanel.BackColor = System.Drawing.SystemColors.Window;
            this.backgroundPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.backgroundPanel.Controls.Add(this.richTextBox);
            this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.backgroundPanel.Size = new System.Drawing.Size(161, 110);
            this.backgroundPanel.TabIndex = 2;
            // 
            // BrariVanRichTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.backgroundPanel);
            this.Name = "BrariVanRichTextBox";
            this.Size = new System.Drawing.Size(161, 128);
            this.Controls.SetChildIndex(this.backgroundPanel, 0);
            this.richTextBoxContextMenuStrip.ResumeLayout(false);
            this.backgroundPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.Panel backgroundPanel;
        private BrariVanContextMenuStrip richTextBoxContextMenuStrip;
        private BrariVanToolStripMenuItem cutToolStripMenuItem;
        private BrariVanToolStripMenuItem copyToolStripMenuItem;
        private BrariVanToolStripMenuItem pasteToolStripMenuItem;
        private BrariVanToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private BrariVanToolStripMenuItem selectAllToolStripMenuItem;
    }
}
