namespace BrariVan.Application.Framework.WinForms
{
    partial class BrariVanTabControlPair
    {
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private BrariVanTabControl _mainTabControl;
        private BrariVanTabControl _secondaryTabControl;
        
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
            _tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            _mainTabControl = new BrariVanTabControl();
            _secondaryTabControl = new BrariVanTabControl();
            _tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            _tableLayoutPanel.ColumnCount = 2;
            _tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanel.Controls.Add(_mainTabControl, 0, 0);
            _tableLayoutPanel.Controls.Add(_secondaryTabControl, 1, 0);
            _tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            _tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            _tableLayoutPanel.RowCount = 1;
            _tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanel.Size = new System.Drawing.Size(471, 398);
            _tableLayoutPanel.TabIndex = 0;
            // 
            // _mainTabControl
            // 
            _mainTabControl.BackColor = System.Drawing.SystemColors.Control;
            _mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _mainTabControl.Location = new System.Drawing.Point(0, 0);
            _mainTabControl.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            _mainTabControl.Name = "_mainTabControl";
            _mainTabControl.PageImagePosition = DevExpress.XtraTab.TabPageImagePosition.Default;
            _mainTabControl.Size = new System.Drawing.Size(228, 398);
            _mainTabControl.TabIndex = 0;
            _mainTabControl.ExpandCollapseRightPanel += ExpandCollapseRightPanel;
            _mainTabControl.PageRemoved += OnPageRemovedFromMainControl;
            _mainTabControl.PageAdded += OnPageAddedToMainControl;
            _mainTabControl.PageDisplayStatusChanging += OnPagesDisplayedChangingOnMainTabControl;
            // 
            // _secondaryTabControl
            // 
            _secondaryTabControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            _secondaryTabControl.BackColor = System.Drawing.SystemColors.Control;
            _secondaryTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _secondaryTabControl.Location = new System.Drawing.Point(242, 0);
            _secondaryTabControl.Margin = new System.Windows.Forms.Padding(0);
            _secondaryTabControl.MinimizeButtonVisible = true;
            _secondaryTabControl.Name = "_secondaryTabControl";
            _secondaryTabControl.PageImagePosition = DevExpress.XtraTab.TabPageImagePosition.Default;
            _secondaryTabControl.Size = new System.Drawing.Size(229, 398);
            _secondaryTabControl.TabIndex = 1;
            _secondaryTabControl.ExpandCollapseRightPanel += ExpandCollapseRightPanel;
            _secondaryTabControl.Maximize += OnSecondaryTabMaximize;
            _secondaryTabControl.PageRemoved += OnPageRemovedFromSecondaryControl;
            _secondaryTabControl.PageAdded += OnPageAddedToSecondaryControl;
            _secondaryTabControl.Minimize += OnSecondaryTabMinimize;
            _secondaryTabControl.PageDisplayStatusChanging += OnPagesDisplayedChangingOnSecondaryTabControl;
            // 
            // BrariVanTabControlPair
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            Controls.Add(_tableLayoutPanel);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "BrariVanTabControlPair";
            Size = new System.Drawing.Size(471, 398);
            _tableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
