namespace BrariVan.Application.Framework.WinForms
{
    public class MetadataEditorDialog : BrariVanDialog
    {
        private BrariVan.Core.Localization.LocalizedMetadata _localizedMetadata;
        private BrariVan.Core.Localization.ILocalizer _localizer = Core.Localization.Localization.GetDefaultLocalizer();
        private MetadataEditorPanel _metadataEditorPanel;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BrariVanLabeledTextBox labelNameTextBox;
        private System.Windows.Forms.BindingSource localizedMetadataBindingSource;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DialogButtonBar dialogButtonBar1;
        private BrariVanGroupBox _brariVanGroupBox1;
        private BrariVanButton restoreDefaultsButton;
        private bool _enableMetadataPanel;

        private MetadataEditorDialog()
        {
            InitializeComponent();
        }
        private MetadataEditorDialog(BrariVan.Core.Localization.LocalizedMetadata localizedMetadata, bool enableMetadataPanel)
            : base(localizedMetadata.Metadata, BrariVan.Application.Framework.AOM.EditableObjectChangeType.Updated)
        {
            InitializeComponent();
            _localizedMetadata = localizedMetadata;
            _enableMetadataPanel = enableMetadataPanel;
        }

        public MetadataEditorDialog(int metadataID, bool enableMetadataPanel)
            : this(BrariVan.Core.Localization.Localization.GetDefaultLocalizer().GetLocalizedMetadataFromDatabase(AOM.TDE.Credentials, metadataID), enableMetadataPanel)
        {
        }
        #region Binding
        protected override void BindFormToData()
        {
            localizedMetadataBindingSource.DataSource = _localizedMetadata;
            if (LabelEditorEnabled)
            {
                this.labelNameTextBox.Text = _localizedMetadata.Label;
            }
        }

        #endregion

        #region Metadata
        protected override void PreApplyMetadata()
        {
            base.PreApplyMetadata();
            BrariVan.Core.BOM.Metadata.ValidationDataType metadataType = _localizedMetadata.Metadata.ValidationDataType;
            _metadataEditorPanel = GetMetadataEditorPanel(metadataType);
            this.InsertEditorPanel(_metadataEditorPanel);
        }

        protected override void PostApplyMetadata()
        {
            base.PostApplyMetadata();
            this.Text = string.Format(this.Text, _localizedMetadata.Metadata.Id, _localizedMetadata.Metadata.ValidationDataType.ToString());
        }
        #endregion

    
        #region Property for the dialog
        /// <summary>
        /// Get the metadata object to which this form is bound
        /// </summary>
        public BrariVan.Core.BOM.Metadata.Metadata Metadata
        {
            get
            {
                return _localizedMetadata.Metadata;
            }
        }

        /// <summary>
        /// Gets/Sets whether the Label caption editor is enabled
        /// </summary>
        public bool LabelEditorEnabled
        {
            get
            {
                return this.labelNameTextBox.Enabled;
            }
            set
            {
                this.labelNameTextBox.Enabled = value;
            }
        }

        /// <summary>
        /// Gets whether the user has modified the label
        /// </summary>
        public bool LabelChanged
        {
            get
            {
                return 0 != (string.Compare(this.labelNameTextBox.Text, _localizedMetadata.Label, true));
            }
        }
        #endregion

        private MetadataEditorPanel GetMetadataEditorPanel(BrariVan.Core.BOM.Metadata.ValidationDataType dataType)
        {
            MetadataEditorPanel panel = null;
            switch (dataType)
            {
                case BrariVan.Core.BOM.Metadata.ValidationDataType.Currency:
                    panel = new MetadataCurrencyPanel(this);
                    break;
                case BrariVan.Core.BOM.Metadata.ValidationDataType.Date:
                    panel = new MetadataDatePanel(this);
                    break;
                case BrariVan.Core.BOM.Metadata.ValidationDataType.Double:
                    panel = new MetadataNumberPanel(this);
                    break;
                case BrariVan.Core.BOM.Metadata.ValidationDataType.Integer:
                    panel = new MetadataIntegerPanel(this);
                    break;
                case BrariVan.Core.BOM.Metadata.ValidationDataType.String:
                    panel = new MetadataStringPanel(this);
                    break;
                case BrariVan.Core.BOM.Metadata.ValidationDataType.None:
                    throw new System.ApplicationException(string.Format("Metadata ID# {0} is defined as type \"None\" Key={1}.", _localizedMetadata.Metadata.Id, _localizedMetadata.Metadata.LabelKey));
                default:
                    throw new System.ApplicationException("Metadata type unknown, cannot edit");
            }
            return panel;
        }
        private void InsertEditorPanel(BrariVanPanel panel)
        {
            if (panel != null)
            {
                panel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left |
                System.Windows.Forms.AnchorStyles.Right |
                System.Windows.Forms.AnchorStyles.Top);
                panel.Location = new System.Drawing.Point(9, 23);
                panel.Name = "brariVanPanel1";
                panel.Size = new System.Drawing.Size(400, 107);
                panel.TabStop = true;
                panel.TabIndex = 4;
                panel.Enabled = _enableMetadataPanel;
                _brariVanGroupBox1.Controls.Add(panel);
                foreach (BrariVan.Core.Localization.Metadata md in panel.MetadataIds)
                {
                    this.MetadataIds.Add(md);
                }
            }
        }

        #region Dirty
        /// <summary>
        /// Determine if this form should prompt the user to save.
        /// For MetadataEditDialog, we want to prompt if the form is dirty.
        /// </summary>
        public override bool ShouldPromptToSave(bool shouldAlwaysPromptToSaveNew)
        {
            return this.IsDirty;
        }

        #endregion

        #region Button Handlers
        private void dialogButtonBar1_AcceptButtonClick(object sender, System.EventArgs e)
        {
            this.SaveAndClose();
        }

        private void dialogButtonBar1_CancelButtonClick(object sender, System.EventArgs e)
        {
            this.CancelAndClose();
        }

        private void dialogButtonBar1_HelpButtonClick(object sender, System.EventArgs e)
        {
            this.Help();
        }
        #endregion

        #region Save
        /// <summary>
        /// Invoke the Save function of the base class, then save the
        /// label caption and the localized metadata.
        /// </summary>
        public override bool Save()
        {
            if (base.Save())
            {
                string defaultLabel = this._localizer.GetResourceDefaultString(_localizedMetadata.Metadata.LabelKey);
                string screenCaption = this.labelNameTextBox.Text.Trim();

                if (!this.LabelEditorEnabled)
                    screenCaption = defaultLabel;

                if (screenCaption == defaultLabel ||
                    BrariVan.Utility.Common.ValueUtility.IsEmptyOrNullString(screenCaption))
                    screenCaption = null;

                _localizer.SetResourceCustomString(AOM.TDE.Credentials, _localizedMetadata.Metadata.LabelKey, screenCaption);
                
                this._localizer.Persist(this.DBSession, this._localizedMetadata);

                return true;
            }

            return false;
        }
        #endregion

        #region Restore Defaults
        private void restoreDefaultsButton_Click(object sender, System.EventArgs e)
        {
            RestoreDefaults();
        }

        private void RestoreDefaults()
        {
            string resourceKey = _localizedMetadata.Metadata.LabelKey;
            string defaultLabel = this._localizer.GetResourceDefaultString(resourceKey);
            string screenCaption = this.labelNameTextBox.Text.Trim();
            if (screenCaption != defaultLabel)
            {
                this.labelNameTextBox.Text = defaultLabel;
            }
            // Remove validation errors so we're not saving when there are errors.
            if (!this.IsFormValid())
            {
                _metadataEditorPanel.ClearValidationErrors();
            }
            if (!object.Equals(this.Metadata.DefaultValue, this.Metadata.DefaultValueDefault))
            {
                this.Metadata.DefaultValue = this.Metadata.DefaultValueDefault;
            }
            if (!object.Equals(_localizedMetadata.Metadata.MaxFieldLength, _localizedMetadata.Metadata.MaxFieldCapacity))
            {
                _localizedMetadata.Metadata.MaxFieldLength = _localizedMetadata.Metadata.MaxFieldCapacity;
            }
            foreach (BrariVan.Core.BOM.Metadata.Validation validation in _localizedMetadata.Metadata.Validations)
            {
                if (validation is BrariVan.Core.BOM.Metadata.RequiredValidation)
                {
                    BrariVan.Core.BOM.Metadata.RequiredValidation rv = (BrariVan.Core.BOM.Metadata.RequiredValidation)validation;
                    if (!object.Equals(rv.IsScreenRequired, (rv.IsScreenRequiredDefault)))
                    {
                        rv.IsScreenRequired = rv.IsScreenRequiredDefault;
                    }
                }
                else if (validation is BrariVan.Core.BOM.Metadata.RangeValidation)
                {
                    BrariVan.Core.BOM.Metadata.RangeValidation rv = ((BrariVan.Core.BOM.Metadata.RangeValidation)validation);
                    if (!object.Equals(rv.MinValue, rv.MinValueDefault))
                    {
                        rv.MinValue = rv.MinValueDefault;
                    }
                    if (!object.Equals(rv.MaxValue, rv.MaxValueDefault))
                    {
                        rv.MaxValue = rv.MaxValueDefault;
                    }
                }
            }
            _metadataEditorPanel.RefreshPanel();
            this.ValidateChildren();
        }
        #endregion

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
            BrariVan.Core.Localization.MetadataLeaf metadataLeaf1 = new BrariVan.Core.Localization.MetadataLeaf();
            BrariVan.Core.Localization.MetadataLeaf metadataLeaf2 = new BrariVan.Core.Localization.MetadataLeaf();
            BrariVan.Core.Localization.MetadataLeaf metadataLeaf3 = new BrariVan.Core.Localization.MetadataLeaf();
            BrariVan.Core.Localization.MetadataLeaf metadataLeaf4 = new BrariVan.Core.Localization.MetadataLeaf();
            BrariVan.Core.Localization.MetadataContainer metadataContainer1 = new BrariVan.Core.Localization.MetadataContainer();
            BrariVan.Core.Localization.MetadataLeaf metadataLeaf6 = new BrariVan.Core.Localization.MetadataLeaf();
            BrariVan.Core.Localization.MetadataLeaf metadataLeaf7 = new BrariVan.Core.Localization.MetadataLeaf();
            this._brariVanGroupBox1 = new BrariVan.Application.Framework.WinForms.BrariVanGroupBox();
            this.dialogButtonBar1 = new BrariVan.Application.Framework.WinForms.DialogButtonBar();
            this.labelNameTextBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledTextBox();
            this.localizedMetadataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.restoreDefaultsButton = new BrariVan.Application.Framework.WinForms.BrariVanButton();
            ((System.ComponentModel.ISupportInitialize)(this.localizedMetadataBindingSource)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _brariVanGroupBox1
            // 
            this._brariVanGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._brariVanGroupBox1.Location = new System.Drawing.Point(0, 45);
            this._brariVanGroupBox1.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this._brariVanGroupBox1.MinimumSize = new System.Drawing.Size(407, 137);
            this._brariVanGroupBox1.Name = "_brariVanGroupBox1";
            this._brariVanGroupBox1.Padding = new System.Windows.Forms.Padding(10, 10, 4, 4);
            this._brariVanGroupBox1.Size = new System.Drawing.Size(421, 140);
            this._brariVanGroupBox1.TabIndex = 1;
            this._brariVanGroupBox1.TabStop = false;
            this._brariVanGroupBox1.Text = "Input Configuration";
            // 
            // dialogButtonBar1
            // 
            this.dialogButtonBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dialogButtonBar1.AutoSize = true;
            this.dialogButtonBar1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dialogButtonBar1.CancelResult = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonBar1.CausesValidation = false;
            this.dialogButtonBar1.FormDefaultButtons = true;
            this.dialogButtonBar1.Location = new System.Drawing.Point(0, 238);
            this.dialogButtonBar1.Margin = new System.Windows.Forms.Padding(0);
            metadataLeaf1.ComponentName = "helpButton";
            metadataLeaf1.Id = 3237;
            metadataLeaf2.ComponentName = "cancelButton";
            metadataLeaf2.Id = 3239;
            metadataLeaf3.ComponentName = "acceptButton";
            metadataLeaf3.Id = 3238;
            this.dialogButtonBar1.MetadataIds.Add(metadataLeaf1);
            this.dialogButtonBar1.MetadataIds.Add(metadataLeaf2);
            this.dialogButtonBar1.MetadataIds.Add(metadataLeaf3);
            this.dialogButtonBar1.MinimumSize = new System.Drawing.Size(300, 23);
            this.dialogButtonBar1.Name = "dialogButtonBar1";
            this.dialogButtonBar1.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.dialogButtonBar1.Size = new System.Drawing.Size(421, 23);
            this.dialogButtonBar1.TabIndex = 3;
            this.dialogButtonBar1.CancelButtonClick += new System.EventHandler(this.dialogButtonBar1_CancelButtonClick);
            this.dialogButtonBar1.AcceptButtonClick += new System.EventHandler(this.dialogButtonBar1_AcceptButtonClick);
            this.dialogButtonBar1.HelpButtonClick += new System.EventHandler(this.dialogButtonBar1_HelpButtonClick);
            this.dialogButtonBar1.ConsolidateMetadataIds();
            // 
            // labelNameTextBox
            // 
            this.labelNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNameTextBox.Caption = "Label Caption";
            this.labelNameTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.labelNameTextBox.FormKey = null;
            this.labelNameTextBox.HasPaddingForErrorIcon = false;
            this.labelNameTextBox.Location = new System.Drawing.Point(0, 0);
            this.labelNameTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.labelNameTextBox.Name = "labelNameTextBox";
            this.labelNameTextBox.Size = new System.Drawing.Size(421, 37);
            this.labelNameTextBox.TabIndex = 0;
            // 
            // localizedMetadataBindingSource
            // 
            this.localizedMetadataBindingSource.DataSource = typeof(BrariVan.Core.Localization.LocalizedMetadata);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this._brariVanGroupBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dialogButtonBar1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelNameTextBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.restoreDefaultsButton, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 12);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(421, 261);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // restoreDefaultsButton
            // 
            this.restoreDefaultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.restoreDefaultsButton.AutoSize = true;
            this.restoreDefaultsButton.Location = new System.Drawing.Point(325, 195);
            this.restoreDefaultsButton.Margin = new System.Windows.Forms.Padding(0);
            this.restoreDefaultsButton.Name = "restoreDefaultsButton";
            this.restoreDefaultsButton.Size = new System.Drawing.Size(96, 23);
            this.restoreDefaultsButton.TabIndex = 2;
            this.restoreDefaultsButton.Text = "Restore Defaults";
            this.restoreDefaultsButton.UseVisualStyleBackColor = true;
            this.restoreDefaultsButton.Click += new System.EventHandler(this.restoreDefaultsButton_Click);
            // 
            // MetadataEditorDialog
            // 
            this.AllowMetadataEdit = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 283);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.FormMetadataId = 3232;
            metadataLeaf6.ComponentName = "_brariVanGroupBox1";
            metadataLeaf6.Id = 3234;
            metadataLeaf6.ThisComponent = this._brariVanGroupBox1;
            metadataContainer1.ComponentName = "DialogButtonBar";
            metadataContainer1.MetadataIds.Add(metadataLeaf1);
            metadataContainer1.MetadataIds.Add(metadataLeaf2);
            metadataContainer1.MetadataIds.Add(metadataLeaf3);
            metadataContainer1.ThisComponent = this.dialogButtonBar1;
            metadataLeaf7.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf7.Id = 3233;
            metadataLeaf7.ThisComponent = this.labelNameTextBox;
            metadataLeaf4.ComponentName = "restoreDefaultsButton";
            metadataLeaf4.Id = 5164;
            metadataLeaf4.ThisComponent = this.restoreDefaultsButton;
            this.MetadataIds.Add(metadataLeaf6);
            this.MetadataIds.Add(metadataContainer1);
            this.MetadataIds.Add(metadataLeaf7);
            this.MetadataIds.Add(metadataLeaf4);
            this.MinimumSize = new System.Drawing.Size(445, 275);
            this.Name = "MetadataEditorDialog";
            this.Text = "Edit Properties";
            ((System.ComponentModel.ISupportInitialize)(this.localizedMetadataBindingSource)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
