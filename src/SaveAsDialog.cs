/*
 * A modal dialog that asks for a view name and a view type, public (Shared) or private (Local).
 * The constructor binds the type combo to two localized items and selects Local. Execute presets
 * the name and type, optionally removes the combo and shrinks the form, then shows the dialog.
 * Accepting raises AcceptInput with a SaveAsEventArgs, and the dialog sets DialogResult.OK only if
 * a handler sets IsValid. The accept button is disabled whenever the name text changes to empty.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Localization;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    public class SaveAsDialog : BrariVanForm
    {
        /// <summary>
        /// Metadata ids passed to the localizer, with the English text as the fallback.
        /// </summary>
        private const int PublicViewDisplayMetaDataId = 6922;
        private const int PrivateViewDisplayMetaDataId = 6923;

        private System.ComponentModel.IContainer components;
        private DialogButtonBar saveViewAsButtonBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        private BrariVanLabeledTextBox newViewNameTextBox;
        private BrariVanLabeledComboBox viewTypeCombo;
        private BindingSource viewTypeBindingSource;

        public SaveAsDialog()
        {
            InitializeComponent();

            // The cast throws unless the active GridLocalizer is a BrariVanGridLocalizer.
            BrariVanGridLocalizer localizer = (BrariVanGridLocalizer)GridLocalizer.Active;

            newViewNameTextBox.TextBox.TextChanged += new EventHandler(ViewNameTextBoxTextChanged);

            List<ViewTypeItem> itemss = new List<ViewTypeItem>();
            itemss.Add(new ViewTypeItem(ViewType.Shared, localizer.GetLocalizedString(PublicViewDisplayMetaDataId, "Public View")));
            itemss.Add(new ViewTypeItem(ViewType.Local, localizer.GetLocalizedString(PrivateViewDisplayMetaDataId, "Private View")));

            viewTypeBindingSource.DataSource = itemss;
            viewTypeCombo.DataSource = viewTypeBindingSource;
            // Matches through ValueMember "Type", which InitializeComponent sets.
            viewTypeCombo.SelectedValue = ViewType.Local;
        }

        /// <summary>
        /// With allowPublish false, the combo is taken out of the layout and both the form height
        /// and the minimum height lose its height; with a 36 px combo, a minimum of 388x192 becomes
        /// 388x156. Type still returns the preset type. MaximumSize caps the width at 800 and the
        /// height at the current height.
        /// </summary>
        public bool Execute(string defaultValue, ViewType type, bool allowPublish)
        {
            newViewNameTextBox.Text = defaultValue;
            newViewNameTextBox.TextBox.SelectAll();
            viewTypeCombo.SelectedValue = type;

            if (allowPublish == false)
            {
                tableLayoutPanel1.Controls.Remove(viewTypeCombo);
                this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, this.MinimumSize.Height - viewTypeCombo.Height);
                this.Height = this.Height - viewTypeCombo.Height;
            }
            this.MaximumSize = new System.Drawing.Size(800, this.Height);
            return (ShowDialog() == DialogResult.OK);
        }

        public event System.EventHandler<SaveAsEventArgs> AcceptInput;

        public string Value
        {
            get
            {
                return newViewNameTextBox.Text;
            }
        }

        public ViewType Type
        {
            get
            {
                return (ViewType)viewTypeCombo.SelectedValue;
            }
        }

        /// <summary>
        /// With no handler, or one that leaves IsValid false, DialogResult is left unchanged.
        /// </summary>
        private void ButtonBarAcceptButtonClick(object sender, EventArgs e)
        {
            SaveAsEventArgs args = new SaveAsEventArgs(Value, Type);

            RaiseAcceptInput(args);

            if (args.IsValid)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void ButtonBarHelpButtonClick(object sender, EventArgs e)
        {
            Help();
        }

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        private void RaiseAcceptInput(SaveAsEventArgs args)
        {
            if (AcceptInput != null)
            {
                AcceptInput(this, args);
            }
        }
        private void ViewNameTextBoxTextChanged(object sender, EventArgs e)
        {
            saveViewAsButtonBar.AcceptButton.Enabled = !string.IsNullOrEmpty(newViewNameTextBox.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            MetadataLeaf helpButtonMetadata = new MetadataLeaf();	// 320	
            MetadataLeaf cancelButtonMetadata = new MetadataLeaf(); // 322    
            MetadataLeaf acceptButtonMetadata = new MetadataLeaf(); // 321    
            MetadataLeaf textBoxMetadata = new MetadataLeaf();		// 319
            MetadataLeaf comboMetadata = new MetadataLeaf();		// 6921
            MetadataContainer buttonBarMetadata = new MetadataContainer();
            newViewNameTextBox = new BrariVanLabeledTextBox();
            viewTypeCombo = new BrariVanLabeledComboBox();
            saveViewAsButtonBar = new DialogButtonBar();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.viewTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewTypeBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // newViewNameTextBox
            // 
            this.newViewNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.newViewNameTextBox.AutoSize = true;
            this.newViewNameTextBox.Caption = "View Name:";
            this.newViewNameTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.newViewNameTextBox.FormKey = null;
            this.newViewNameTextBox.HasPaddingForErrorIcon = true;
            this.newViewNameTextBox.Location = new System.Drawing.Point(5, 0);
            this.newViewNameTextBox.Margin = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.newViewNameTextBox.Name = "newViewNameTextBox";
            this.newViewNameTextBox.Size = new System.Drawing.Size(355, 35);
            this.newViewNameTextBox.TabIndex = 2;
            // 
            // viewTypeCombo
            // 
            this.viewTypeCombo.AutoSize = true;
            this.viewTypeCombo.Caption = "View Type:";
            this.viewTypeCombo.DataSource = null;
            this.viewTypeCombo.DisplayMember = "DisplayName";
            this.viewTypeCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.viewTypeCombo.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.viewTypeCombo.FormKey = null;
            this.viewTypeCombo.HasPaddingForErrorIcon = true;
            this.viewTypeCombo.Location = new System.Drawing.Point(5, 43);
            this.viewTypeCombo.Margin = new System.Windows.Forms.Padding(5, 3, 5, 5);
            this.viewTypeCombo.Name = "viewTypeCombo";
            this.viewTypeCombo.Size = new System.Drawing.Size(355, 36);
            this.viewTypeCombo.TabIndex = 3;
            this.viewTypeCombo.ValueMember = "Type";
            // 
            // saveViewAsButtonBar
            // 
            this.saveViewAsButtonBar.AutoSize = true;
            this.saveViewAsButtonBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.saveViewAsButtonBar.CancelResult = DialogResult.Cancel;
            this.saveViewAsButtonBar.CausesValidation = false;
            this.saveViewAsButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.saveViewAsButtonBar.FormDefaultButtons = true;
            this.saveViewAsButtonBar.Location = new System.Drawing.Point(10, 105);
            this.saveViewAsButtonBar.Margin = new System.Windows.Forms.Padding(0);
            helpButtonMetadata.ComponentName = "helpButton";
            helpButtonMetadata.Id = 320;
            cancelButtonMetadata.ComponentName = "cancelButton";
            cancelButtonMetadata.Id = 322;
            acceptButtonMetadata.ComponentName = "acceptButton";
            acceptButtonMetadata.Id = 321;
            this.saveViewAsButtonBar.MetadataIds.Add(helpButtonMetadata); 
            this.saveViewAsButtonBar.MetadataIds.Add(cancelButtonMetadata);
            this.saveViewAsButtonBar.MetadataIds.Add(acceptButtonMetadata); 
            this.saveViewAsButtonBar.MinimumSize = new System.Drawing.Size(300, 23);
            this.saveViewAsButtonBar.Name = "saveViewAsButtonBar";
            this.saveViewAsButtonBar.Padding = new System.Windows.Forms.Padding(0, 20, 5, 0);
            this.saveViewAsButtonBar.Size = new System.Drawing.Size(365, 43);
            this.saveViewAsButtonBar.TabIndex = 4;
            this.saveViewAsButtonBar.HelpButtonClick += new System.EventHandler(this.ButtonBarHelpButtonClick);
            this.saveViewAsButtonBar.AcceptButtonClick += new System.EventHandler(this.ButtonBarAcceptButtonClick);
            this.saveViewAsButtonBar.ConsolidateMetadataIds();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.newViewNameTextBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.viewTypeCombo, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(13, 13);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(365, 84);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // SaveAsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 158);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.saveViewAsButtonBar);
            this.FormMetadataId = 317;
            this.HelpContextId = 4;		
            this.MaximizeBox = false;
            textBoxMetadata.ComponentName = "BrariVanLabeledTextBox";
            textBoxMetadata.Id = 319;
            textBoxMetadata.ThisComponent = newViewNameTextBox;
            comboMetadata.ComponentName = "BrariVanLabeledComboBox";
            comboMetadata.Id = 6921;
            comboMetadata.ThisComponent = viewTypeCombo;
            
            buttonBarMetadata.ComponentName = "DialogButtonBar";
            buttonBarMetadata.MetadataIds.Add(helpButtonMetadata);
            buttonBarMetadata.MetadataIds.Add(cancelButtonMetadata);
            buttonBarMetadata.MetadataIds.Add(acceptButtonMetadata);
            buttonBarMetadata.ThisComponent = saveViewAsButtonBar;
            
            this.MetadataIds.Add(textBoxMetadata);
            this.MetadataIds.Add(comboMetadata);
            this.MetadataIds.Add(buttonBarMetadata);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(388, 192);
            this.Name = "SaveAsDialog";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 5, 10);
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SaveViewAsDialog";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewTypeBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

    /// <summary>
    /// IsValid starts false, so a handler must set it explicitly for the dialog to accept the
    /// input.
    /// </summary>
    public class SaveAsEventArgs : EventArgs
    {
        private string _input;
        private bool _isValid;
        private ViewType _type;

        public SaveAsEventArgs(string input, ViewType type)
        {
            _input = input;
            _type = type;
        }

        public string Input
        {
            get
            {
                return _input;
            }
        }

        public ViewType Type
        {
            get
            {
                return _type;
            }
        }

        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
            }
        }
    }
}
