using System;
using System.Windows.Forms;
using System.Drawing;

namespace BrariVan.Application.Framework.WinForms
{
    partial class BrariVanSplitPanel
    {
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
            SaveComponentSettings();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            MetadataLeaf metadataLeaf1 = new MetadataLeaf();
            this.openCloseDrawerButton = new BrariVanButton();
            this.drawerPanel = new System.Windows.Forms.Panel();
            this.rightWorkArea = new System.Windows.Forms.TableLayoutPanel();
            this.leftWorkArea = new System.Windows.Forms.Panel();
            this.drawerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // openCloseDrawerButton
            // 
            this.openCloseDrawerButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.openCloseDrawerButton.CausesValidation = false;
            this.openCloseDrawerButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.openCloseDrawerButton.ForeColor = System.Drawing.SystemColors.Control;
            this.openCloseDrawerButton.Image = global::BrariVan.Application.Framework.WinForms.Properties.Resources.DrawerHandle;
            this.openCloseDrawerButton.Location = new System.Drawing.Point(1, 189);
            this.openCloseDrawerButton.Margin = new System.Windows.Forms.Padding(0);
            this.openCloseDrawerButton.Name = "openCloseDrawerButton";
            this.openCloseDrawerButton.Size = new System.Drawing.Size(12, 75);
            this.openCloseDrawerButton.TabIndex = 0;
            this.openCloseDrawerButton.UseVisualStyleBackColor = true;
            this.openCloseDrawerButton.Click += new System.EventHandler(this.OnOpenCloseDrawerButton);
            // 
            // drawerPanel
            // 
            this.drawerPanel.CausesValidation = false;
            this.drawerPanel.Controls.Add(this.openCloseDrawerButton);
            this.drawerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.drawerPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.drawerPanel.Location = new System.Drawing.Point(533, 0);
            this.drawerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.drawerPanel.Name = "drawerPanel";
            this.drawerPanel.Size = new System.Drawing.Size(13, 455);
            this.drawerPanel.TabIndex = 3;
            // 
            // rightWorkArea
            // 
            this.rightWorkArea.AutoSize = true;
            this.rightWorkArea.CausesValidation = false;
            this.rightWorkArea.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.rightWorkArea.ColumnCount = 1;
            this.rightWorkArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rightWorkArea.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightWorkArea.Location = new System.Drawing.Point(546, 0);
            this.rightWorkArea.Name = "rightWorkArea";
            this.rightWorkArea.RowCount = 1;
            this.rightWorkArea.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.rightWorkArea.Size = new System.Drawing.Size(2, 455);
            this.rightWorkArea.TabIndex = 0;
            // 
            // leftWorkArea
            // 
            this.leftWorkArea.CausesValidation = false;
            this.leftWorkArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftWorkArea.Location = new System.Drawing.Point(0, 0);
            this.leftWorkArea.Margin = new System.Windows.Forms.Padding(0);
            this.leftWorkArea.Name = "leftWorkArea";
            this.leftWorkArea.Size = new System.Drawing.Size(533, 455);
            this.leftWorkArea.TabIndex = 4;
            // 
            // BrariVanSplitPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Controls.Add(this.leftWorkArea);
            this.Controls.Add(this.drawerPanel);
            this.Controls.Add(this.rightWorkArea);
            this.Margin = new System.Windows.Forms.Padding(0);
            // 
            // metadataLeaf1
            // 
            metadataLeaf1.ComponentName = "openCloseDrawerButton";
            metadataLeaf1.Id = -1;
            metadataLeaf1.ThisComponent = this.openCloseDrawerButton;
            this.MetadataIds.Add(metadataLeaf1);
            this.Name = "BrariVanSplitPanel";
            this.Size = new System.Drawing.Size(548, 455);
            this.ConsolidateMetadataIds();
            this.drawerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

      

        #endregion


        private System.Windows.Forms.Panel drawerPanel;
        private BrariVanButton openCloseDrawerButton;
        private System.Windows.Forms.TableLayoutPanel rightWorkArea;
        private System.Windows.Forms.Panel leftWorkArea;
    }
}
