using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using BrariVan.Core.Localization;

namespace BrariVan.Application.Framework.WinForms
{
    partial class BrariVanSearchToolStripPanel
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            MetadataLeaf metadataLeaf1 = new MetadataLeaf();
            MetadataLeaf metadataLeaf2 = new MetadataLeaf();
            MetadataContainer metadataContainer1 = new MetadataContainer();
            this.searchToolStripTextBox = new BrariVan.Application.Framework.WinForms.BrariVanToolStripTextBox();
            this.searchToolStripSplitButton = new BrariVan.Application.Framework.WinForms.BrariVanToolStripSplitButton();
            this.searchToolStrip = new BrariVan.Application.Framework.WinForms.BrariVanToolStrip();
            ((System.ComponentModel.ISupportInitialize)(this.searchToolStrip)).BeginInit();
            this.searchToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchToolStripTextBox
            // 
            this.searchToolStripTextBox.Name = "searchToolStripTextBox";
            this.searchToolStripTextBox.Size = new System.Drawing.Size(170, 25);
            this.searchToolStripTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.searchToolStripTextBox_KeyUp);
            // 
            // searchToolStripSplitButton
            // 
            this.searchToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.searchToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.searchToolStripSplitButton.Name = "searchToolStripSplitButton";
            this.searchToolStripSplitButton.Size = new System.Drawing.Size(86, 22);
            this.searchToolStripSplitButton.Text = "Search Asset";
            this.searchToolStripSplitButton.ButtonClick += new System.EventHandler(this.searchToolStripSplitButton_ButtonClick);
            // 
            // searchToolStrip
            // 
            this.searchToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.searchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchToolStripTextBox,
            this.searchToolStripSplitButton});
            this.searchToolStrip.Location = new System.Drawing.Point(0, 0);
            // 
            // metadataLeaf1
            // 
            metadataLeaf1.ComponentName = null;
            metadataLeaf1.Id = -1;
            metadataLeaf1.ThisComponent = this.searchToolStripTextBox;
            // 
            // metadataLeaf2
            // 
            metadataLeaf2.ComponentName = null;
            metadataLeaf2.Id = 586;
            metadataLeaf2.ThisComponent = this.searchToolStripSplitButton;
            this.searchToolStrip.MetadataIds.Add(metadataLeaf1);
            this.searchToolStrip.MetadataIds.Add(metadataLeaf2);
            this.searchToolStrip.Name = "searchToolStrip";
            this.searchToolStrip.SettingsKey = "BrariVanSearchToolStripPanel.searchToolStrip";
            this.searchToolStrip.Size = new System.Drawing.Size(299, 25);
            this.searchToolStrip.TabIndex = 0;
            this.searchToolStrip.Text = "brariVanToolStrip1";
            this.searchToolStrip.ToolStripMetadataId = 4737;
            // 
            // BrariVanSearchToolStripPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.searchToolStrip);
            // 
            // metadataContainer1
            // 
            metadataContainer1.ComponentName = "searchToolStrip";
            metadataContainer1.MetadataIds.Add(metadataLeaf1);
            metadataContainer1.MetadataIds.Add(metadataLeaf2);
            metadataContainer1.ThisComponent = this.searchToolStrip;
            this.MetadataIds.Add(metadataContainer1);
            this.Name = "BrariVanSearchToolStripPanel";
            this.Size = new System.Drawing.Size(402, 55);
            this.ConsolidateMetadataIds();
            ((System.Configuration.IPersistComponentSettings)(this.searchToolStripSplitButton)).LoadComponentSettings();
            ((System.Configuration.IPersistComponentSettings)(this.searchToolStrip)).LoadComponentSettings();
            ((System.ComponentModel.ISupportInitialize)(this.searchToolStrip)).EndInit();
            this.searchToolStrip.ResumeLayout(false);
            this.searchToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private BrariVanToolStripTextBox searchToolStripTextBox;
        private BrariVanToolStripSplitButton searchToolStripSplitButton;
        private BrariVanToolStrip searchToolStrip;
    }
}
