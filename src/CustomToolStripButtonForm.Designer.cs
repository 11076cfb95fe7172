#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrariVan.Utility.Common.Logging;
using BrariVan.Application.Framework.AOM;

#endregion

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// CustomToolStripButtonForm is used to create or configure CustomToolStripCommand and CustomToolStripButton.
    /// </summary>
    public class CustomToolStripButtonForm : BrariVanDialog
    {
        public CustomToolStripCommand Command
        {
            get { return _command; }
            set { _command = value; }
        }

        public ListBox.ObjectCollection SelectedItems
        {
            get { return _selectedItems; }
            set { _selectedItems = value; }
        }

        public ListBox.ObjectCollection AvailableItems
        {
            get { return _availableItems; }
            set { _availableItems = value; }
        }

        public Image ButtonImage
        {
            get { return iconPictureBox.Image; }
            set { iconPictureBox.Image = value; }
        }

        public CustomToolStripButtonForm(CustomToolStripCommand command)
        {
            _command = command;
            _imagePath = _command.ImagePath;
            
            InitializeComponent();
            Init();
            _command.PropertyChanged += OnCommandPropertyChanged;
        }

        #region Initializing

        public void Init()
        {
            if (BuildArgumentBindingList())
            {
                BuildParamContextMenu();
                paramTextBox.TextBox.ContextMenuStrip = paramContextMenuStrip;
            }
            else
            {
                addParamsButton.Enabled = false;
            }
            bindingSource.DataSource = _command;
        }

        private bool BuildArgumentBindingList()
        {
            _argBindingDic = new ArgumentBindingDictionary();
            CustomCommandArgumentBinding[] bindings = GetArgumentBindings();
            if (bindings == null || bindings.Length < 1)
            {
                return false;
            }
            foreach (CustomCommandArgumentBinding argBinding in bindings)
            {
                _argBindingDic.Add(argBinding.DisplayName, argBinding);
            }

            return _argBindingDic.Count > 0;
        }

        #endregion Initializing

        #region Event Handling

        /// <summary>
        /// Subscribe to CustomToolStripCommand object's PropertyChanged event.
        /// </summary>
        private void OnCommandPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "CommandPath":
                    OnPathChange(_command.CommandPath);
                    break;
            }

            // Mark this form dirty to be prompted to save the changes
            IsDirty = true;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            string path = BrowseForFile(Localizer.GetPathFilterLocalized(PathFilterId),
                                        GetMetaString(PathTitleId),
                                        IsWebURL(pathTextBox.Text) ? null : pathTextBox.Text);
            if (!String.IsNullOrEmpty(path))
            {
                pathTextBox.Text = path;
                this.pathTextBox.DataBindings[TextBindingName].WriteValue();
            }
            
            pathTextBox.ValidateChildren();
        }

        /// <summary>
        /// Select an image from a picture file or an icon file.
        /// </summary>
        private void selectButton_Click(object sender, EventArgs e)
        {
            string path = BrowseForFile(Localizer.GetPathFilterLocalized(IconFilterId), GetMetaString(IconTitleId), _imagePath);
            if (!String.IsNullOrEmpty(path))
            {
                _imagePath = path;
                try
                {
                    iconPictureBox.Image = new Bitmap(path);
                }
                catch (Exception ex)
                {
                    // .ico may not be loaded by new Bitmap()
                    iconPictureBox.Image = FileIconHelper.GetIconFromFile(path).ToBitmap();
                    Log.Error(ex, "Loading image from '{0}' for custom button", path);
                }
                IsDirty = true;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            SaveAndClose();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dialogButtonBar1_HelpButtonClick(object sender, EventArgs e)
        {
            Help();
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            iconPictureBox.ImageLocation = null;
            _imagePath = null;
            IsDirty = true;

            ButtonImage = null;
        }

        private void onMenuItemClick(object sender, EventArgs e)
        {
            BrariVanToolStripMenuItem item = sender as BrariVanToolStripMenuItem;
            if (item == null || item.DropDownItems.Count > 0)
            {
                return;
            }
            CustomCommandArgumentBinding binding = item.Tag as CustomCommandArgumentBinding;
            if (binding == null)
            {
                return;
            }
            paramTextBox.TextBox.Paste(FormatBindingParam(binding.DisplayName));
        }

        private void addParamsButton_Click(object sender, EventArgs e)
        {
            if (paramContextMenuStrip != null && paramContextMenuStrip.Items.Count > 0)
            {
                paramContextMenuStrip.Show(addParamsButton, 0, addParamsButton.Height);
            }
        }

        #endregion Event Handling

        #region Form Behaviors

        public override bool ShouldPromptToSave( bool shouldAlwaysPromptToSaveNew )
        {
            return IsDirty;
        }

        public override bool Save()
        {
            if (!IsFormValid())
            {
                return false;
            }
            
            _command.ImagePath = _imagePath;

            IsDirty = false;
            return true;
        }

        #endregion Form Behaviors

        #region Form Validation

        protected override void PostBindFormToData()
        {
            base.PostBindFormToData();
            
            ValidatorManager.RegisterCustomValidator(this, nameTextBox, NameUniqueId, nameValidator_Validating);

            CustomValidator pathVal = ValidatorManager.RegisterCustomValidator(this, pathTextBox, PathRequiredId, pathValidator_Validating);
            pathVal.ErrorProviderControl = browseButton;
            
            CustomValidator paramsVal = ValidatorManager.RegisterCustomValidator(this, paramTextBox, InvalidParamId, parametersValidator_Validating);
            paramsVal.ErrorProviderControl = addParamsButton;

            this.nameTextBox.TextBox.TextChanged += new EventHandler(nameTextBox_TextChanged);
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            nameTextBox.ValidateChildren();
        }

        private bool FindItem(string text, ListBox.ObjectCollection items)
        {
            if (items == null)
            {
                return false;
            }
            foreach (CustomizeToolStripForm.ItemAndName itemInfo in items)
            {
                if (itemInfo.Name.Equals(text))
                {
                    CustomToolStripButton customItem = itemInfo.Item as CustomToolStripButton;
                    if (customItem != null &&
                        customItem.Command.CommandId == _command.CommandId)
                    {
                        continue;
                    }
                    return true;
                }
            }
            
            return false;
        }

        private bool IsUniqueName(string text)
        {
            return !FindItem(text, _selectedItems) && !FindItem(text, _availableItems);
        }

        private void pathValidator_Validating(object sender, ValidatingCancelEventArgs e)
        {
            string path = pathTextBox.Text.Trim();
            if (path == String.Empty)
            {
                e.ValidationStatus = ControlValidationStatus.Error;
            }
        }

        private void nameValidator_Validating(object sender, ValidatingCancelEventArgs e)
        {
            string name = nameTextBox.Text.Trim();
            if (name == String.Empty)
            {
                return;
            }

            if (!IsUniqueName(name))
            {
                e.ValidationStatus = ControlValidationStatus.Error;
            }
        }

        /// <summary>
        /// To varify if there are only valid arguments inside parameter line.
        /// </summary>
        private void parametersValidator_Validating(object sender, ValidatingCancelEventArgs e)
        {
            string line = paramTextBox.Text;
            string[] tokens = line.Split('{'); // such as: .exe {id} {action} {name}
            if (tokens.Length < 2)
            {
                // there is no argument
                return;
            }
            bool shouldIgnore = false;
            for (int i = 0; i < tokens.Length; i++)
            {
                int index = tokens[i].LastIndexOf('}');
                if (shouldIgnore)
                {
                    shouldIgnore = false;
                    index--;
                }
                if ((i == 0 && index >= 0) ||
                    (i > 0 && index <= 0))
                {
                    // An '{' should come with a '}'
                    if (i >= tokens.Length - 1 || !tokens[i + 1].Contains("}}")) // there is no following '}' 
                    {
                        Log.Warn("Bad command line encountered: '{0}'", line);
                        e.ValidationStatus = ControlValidationStatus.Error;
                        return;
                    }
                    shouldIgnore = true;
                    continue;
                }
                if (i == 0)
                {
                    continue;
                }
                // compare displayName between '{' and '}'
                string argument = tokens[i].Substring(0, index);
                if (!_argBindingDic.ContainsKey(argument)) // wrong display name 
                {
                    Log.Warn("Wrong argument encountered: '{0}'", argument);
                    e.ValidationStatus = ControlValidationStatus.Error;
                    return;
                }
            }
        }

        #endregion Form Validation

        #region Private Methods

        private void OnPathChange(string path)
        {
            if (String.IsNullOrEmpty(_imagePath))
            {
                if (!String.IsNullOrEmpty(path) && !IsWebURL(path))
                {
                    // get the icon from the associated program
                    try
                    {
                        iconPictureBox.Image = FileIconHelper.GetIconFromFile(path).ToBitmap();
                    }
                    catch { }
                }
            }
        }

        private bool IsWebURL(string path)
        {
            return path.StartsWith( "http://" );
        }

        private string BrowseForFile(string filter, string title, string currentSelection)
        {
            if (File.Exists(currentSelection))
            {
                openFileDialog.FileName = currentSelection;
            }
            else if (Directory.Exists(currentSelection))
            {
                openFileDialog.InitialDirectory = currentSelection;
            }
            openFileDialog.Filter = filter;
            openFileDialog.Title = title;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            return openFileDialog.FileName;
        }

        private void BuildParamContextMenu()
        {
            CustomCommandArgumentBinding[] bindings = GetArgumentBindings();
            if (bindings == null || bindings.Length < 1)
            {
                return;
            }
            Array.Sort(bindings, new ArgumentBindingComparer());
            foreach (CustomCommandArgumentBinding binding in bindings)
            {
                BrariVanToolStripMenuItem menuItem = AddMenuItem(binding);
                paramContextMenuStrip.Items.Add(menuItem);
            }
        }

        private string FormatBindingParam(string displayName)
        {
            return "{" + displayName + "}";
        }

        private BrariVanToolStripMenuItem AddMenuItem(CustomCommandArgumentBinding binding)
        {
            BrariVanToolStripMenuItem menuItem =
                new BrariVanToolStripMenuItem(binding.LocalizedName);
            menuItem.Tag = binding;
            menuItem.Name = binding.PropertyName;
            menuItem.Click += onMenuItemClick;
            return menuItem;
        }

        private CustomCommandArgumentBinding[] GetArgumentBindings()
        {
            return TDE.ActiveExplorer.Module.EntityArgumentBindings;
        }
        
		private string GetMetaString(int metadataId)
        {
            return Localizer.GetLabelLocalized(metadataId);
        }

        #endregion

        #region ArgumentBindingComparer

        public class ArgumentBindingComparer : IComparer
        {
            int IComparer.Compare(object x, object y)
            {
                CustomCommandArgumentBinding binding1 = x as CustomCommandArgumentBinding;
                CustomCommandArgumentBinding binding2 = y as CustomCommandArgumentBinding;
                if (binding1 == null || binding2 == null)
                {
                    return 0;
                }
                return String.Compare(binding1.DisplayName, binding2.DisplayName, true);
            }
        }

        #endregion ArgumentBindingComparer

        #region Designer Events

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            if( disposing && (_command != null) )
            {
                _command.PropertyChanged -= OnCommandPropertyChanged;
            }
            base.Dispose( disposing );
        }

        #endregion Designer Events

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf1 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf2 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf3 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf4 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf5 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf6 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf7 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf8 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf9 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf10 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf11 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf12 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf13 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf14 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf15 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf16 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf17 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf18 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf19 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf20 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer1 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
            this.actionGroupBox = new BrariVanGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.paramTextBox = new BrariVanLabeledTextBox();
            this.paramContextMenuStrip = new BrariVanContextMenuStrip(this.components);
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pathTextBox = new BrariVanLabeledTextBox();
            this.browseButton = new BrariVanButton();
            this.actionLabel = new BrariVanLabel();
            this.addParamsButton = new BrariVanButton();
            this.dialogLabel = new BrariVanLabel();
            this.appearanceGroupBox = new BrariVanGroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.appearanceLabel = new BrariVanLabel();
            this.tooltipTextBox = new BrariVanLabeledTextBox();
            this.nameTextBox = new BrariVanLabeledTextBox();
            this.showTextCheckBox = new BrariVanCheckBox();
            this.iconGroupBox = new BrariVanGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.iconLabel = new BrariVanLabel();
            this.iconPictureBox = new BrariVanPictureBox();
            this.selectButton = new BrariVanButton();
            this.clearButton = new BrariVanButton();
            this.dialogButtonBar1 = new BrariVan.Application.Framework.WinForms.DialogButtonBar();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.actionGroupBox.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.appearanceGroupBox.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.iconGroupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // actionGroupBox
            // 
            this.actionGroupBox.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.actionGroupBox, 2);
            this.actionGroupBox.Controls.Add(this.tableLayoutPanel3);
            this.actionGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionGroupBox.Location = new System.Drawing.Point(0, 213);
            this.actionGroupBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.actionGroupBox.MinimumSize = new System.Drawing.Size(0, 180);
            this.actionGroupBox.Name = "actionGroupBox";
            this.actionGroupBox.Size = new System.Drawing.Size(572, 180);
            this.actionGroupBox.TabIndex = 3;
            this.actionGroupBox.TabStop = false;
            this.actionGroupBox.Text = "Action";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanel3.Controls.Add(this.paramTextBox, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.pathTextBox, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.browseButton, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.actionLabel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.addParamsButton, 1, 2);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(566, 161);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // paramTextBox
            // 
            this.paramTextBox.Caption = "Parameters:";
            this.paramTextBox.ContextMenuStrip = this.paramContextMenuStrip;
            this.paramTextBox.DataBindings.Add(new System.Windows.Forms.Binding(TextBindingName, this.bindingSource, "Parameters", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, ""));
            this.paramTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.paramTextBox.FormKey = null;
            this.paramTextBox.HasPaddingForErrorIcon = false;
            this.paramTextBox.Location = new System.Drawing.Point(10, 93);
            this.paramTextBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 2);
            this.paramTextBox.Name = "paramTextBox";
            this.paramTextBox.Size = new System.Drawing.Size(415, 56);
            this.paramTextBox.TabIndex = 3;
            // 
            // paramContextMenuStrip
            // 
            this.paramContextMenuStrip.Name = "paramContextMenuStrip";
            this.paramContextMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(BrariVan.Application.Framework.AOM.CustomToolStripCommand);
            // 
            // pathTextBox
            // 
            this.pathTextBox.Caption = "Path:";
            this.tableLayoutPanel3.SetColumnSpan(this.pathTextBox, 2);
            this.pathTextBox.DataBindings.Add(new System.Windows.Forms.Binding(TextBindingName, this.bindingSource, "CommandPath", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.pathTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.pathTextBox.FormKey = null;
            this.pathTextBox.HasPaddingForErrorIcon = false;
            this.pathTextBox.Location = new System.Drawing.Point(10, 46);
            this.pathTextBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 2);
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.Size = new System.Drawing.Size(500, 35);
            this.pathTextBox.TabIndex = 1;
            // 
            // browseButton
            // 
            this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.browseButton.Location = new System.Drawing.Point(512, 61);
            this.browseButton.Margin = new System.Windows.Forms.Padding(2, 10, 15, 0);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(26, 22);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // actionLabel
            // 
            this.actionLabel.AutoSize = true;
            this.tableLayoutPanel3.SetColumnSpan(this.actionLabel, 3);
            this.actionLabel.IsRequired = false;
            this.actionLabel.Location = new System.Drawing.Point(10, 10);
            this.actionLabel.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.actionLabel.Name = "actionLabel";
            this.actionLabel.Size = new System.Drawing.Size(530, 26);
            this.actionLabel.TabIndex = 0;
            this.actionLabel.Text = "Define the action to take when your new toolbar button is clicked. Specify the pat" +
                "h to the application you want to launch and any parameters that should be passed" +
                " to that application.";
            // 
            // addParamsButton
            // 
            this.addParamsButton.AutoSize = true;
            this.tableLayoutPanel3.SetColumnSpan(this.addParamsButton, 2);
            this.addParamsButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.addParamsButton.Location = new System.Drawing.Point(427, 107);
            this.addParamsButton.Margin = new System.Windows.Forms.Padding(2, 24, 15, 0);
            this.addParamsButton.Name = "addParamsButton";
            this.addParamsButton.Size = new System.Drawing.Size(114, 23);
            this.addParamsButton.TabIndex = 4;
            this.addParamsButton.Text = "Add Parameter";
            this.addParamsButton.UseVisualStyleBackColor = true;
            this.addParamsButton.Click += new System.EventHandler(this.addParamsButton_Click);
            // 
            // dialogLabel
            // 
            this.dialogLabel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.dialogLabel, 2);
            this.dialogLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dialogLabel.IsRequired = false;
            this.dialogLabel.Location = new System.Drawing.Point(0, 0);
            this.dialogLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.dialogLabel.Name = "dialogLabel";
            this.dialogLabel.Size = new System.Drawing.Size(572, 13);
            this.dialogLabel.TabIndex = 0;
            this.dialogLabel.Text = "A new custom toolbar button must have a unique name. An icon and tooltip are recom" +
                "mended but not required.";
            // 
            // appearanceGroupBox
            // 
            this.appearanceGroupBox.AutoSize = true;
            this.appearanceGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.appearanceGroupBox.Controls.Add(this.tableLayoutPanel4);
            this.appearanceGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.appearanceGroupBox.Location = new System.Drawing.Point(0, 23);
            this.appearanceGroupBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.appearanceGroupBox.MinimumSize = new System.Drawing.Size(0, 180);
            this.appearanceGroupBox.Name = "appearanceGroupBox";
            this.appearanceGroupBox.Padding = new System.Windows.Forms.Padding(10);
            this.appearanceGroupBox.Size = new System.Drawing.Size(366, 180);
            this.appearanceGroupBox.TabIndex = 1;
            this.appearanceGroupBox.TabStop = false;
            this.appearanceGroupBox.Text = "Appearance";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.appearanceLabel, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.tooltipTextBox, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.nameTextBox, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.showTextCheckBox, 0, 3);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(10, 23);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 4;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(346, 147);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // appearanceLabel
            // 
            this.appearanceLabel.AutoSize = true;
            this.appearanceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.appearanceLabel.IsRequired = false;
            this.appearanceLabel.Location = new System.Drawing.Point(0, 0);
            this.appearanceLabel.Margin = new System.Windows.Forms.Padding(0);
            this.appearanceLabel.Name = "appearanceLabel";
            this.appearanceLabel.Size = new System.Drawing.Size(346, 13);
            this.appearanceLabel.TabIndex = 0;
            this.appearanceLabel.Text = "Define the appearance of your new toolbar button.";
            // 
            // tooltipTextBox
            // 
            this.tooltipTextBox.Caption = "Tooltip:";
            this.tooltipTextBox.DataBindings.Add(new System.Windows.Forms.Binding(TextBindingName, this.bindingSource, "CommandTooltip", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.tooltipTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tooltipTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.tooltipTextBox.FormKey = null;
            this.tooltipTextBox.HasPaddingForErrorIcon = true;
            this.tooltipTextBox.Location = new System.Drawing.Point(0, 68);
            this.tooltipTextBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.tooltipTextBox.Name = "tooltipTextBox";
            this.tooltipTextBox.Size = new System.Drawing.Size(346, 35);
            this.tooltipTextBox.TabIndex = 2;
            // 
            // nameTextBox
            // 
            this.nameTextBox.Caption = "Name:";
            this.nameTextBox.DataBindings.Add(new System.Windows.Forms.Binding(TextBindingName, this.bindingSource, "CommandName", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.nameTextBox.FormKey = null;
            this.nameTextBox.HasPaddingForErrorIcon = true;
            this.nameTextBox.Location = new System.Drawing.Point(0, 23);
            this.nameTextBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(346, 35);
            this.nameTextBox.TabIndex = 1;
            // 
            // showTextCheckBox
            // 
            this.showTextCheckBox.AutoSize = true;
            this.showTextCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource, "IsTextVisible", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.showTextCheckBox.Location = new System.Drawing.Point(0, 113);
            this.showTextCheckBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.showTextCheckBox.Name = "showTextCheckBox";
            this.showTextCheckBox.Size = new System.Drawing.Size(265, 17);
            this.showTextCheckBox.TabIndex = 3;
            this.showTextCheckBox.Text = "Display the text with the icon on the toolbar button.";
            this.showTextCheckBox.UseVisualStyleBackColor = true;
            // 
            // iconGroupBox
            // 
            this.iconGroupBox.AutoSize = true;
            this.iconGroupBox.Controls.Add(this.tableLayoutPanel2);
            this.iconGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconGroupBox.Location = new System.Drawing.Point(381, 23);
            this.iconGroupBox.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.iconGroupBox.Name = "iconGroupBox";
            this.iconGroupBox.Padding = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.iconGroupBox.Size = new System.Drawing.Size(191, 180);
            this.iconGroupBox.TabIndex = 2;
            this.iconGroupBox.TabStop = false;
            this.iconGroupBox.Text = "Display Icon";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.87879F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.12121F));
            this.tableLayoutPanel2.Controls.Add(this.iconLabel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.iconPictureBox, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.selectButton, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.clearButton, 1, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(7);
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(185, 159);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // iconLabel
            // 
            this.iconLabel.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.iconLabel, 2);
            this.iconLabel.IsRequired = false;
            this.iconLabel.Location = new System.Drawing.Point(7, 7);
            this.iconLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.iconLabel.Name = "iconLabel";
            this.iconLabel.Size = new System.Drawing.Size(166, 26);
            this.iconLabel.TabIndex = 0;
            this.iconLabel.Text = "Select the icon to display on your new toolbar button.";
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.iconPictureBox.Location = new System.Drawing.Point(22, 58);
            this.iconPictureBox.Margin = new System.Windows.Forms.Padding(15, 15, 0, 0);
            this.iconPictureBox.Name = "iconPictureBox";
            this.tableLayoutPanel2.SetRowSpan(this.iconPictureBox, 2);
            this.iconPictureBox.Size = new System.Drawing.Size(32, 32);
            this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.iconPictureBox.TabIndex = 1;
            this.iconPictureBox.TabStop = false;
            // 
            // selectButton
            // 
            this.selectButton.AutoSize = true;
            this.selectButton.Location = new System.Drawing.Point(74, 43);
            this.selectButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.selectButton.MinimumSize = new System.Drawing.Size(80, 0);
            this.selectButton.Name = "selectButton";
            this.selectButton.Size = new System.Drawing.Size(80, 23);
            this.selectButton.TabIndex = 1;
            this.selectButton.Text = "&Select...";
            this.selectButton.UseVisualStyleBackColor = true;
            this.selectButton.Click += new System.EventHandler(this.selectButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.AutoSize = true;
            this.clearButton.Location = new System.Drawing.Point(74, 76);
            this.clearButton.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.clearButton.MinimumSize = new System.Drawing.Size(80, 0);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(80, 23);
            this.clearButton.TabIndex = 2;
            this.clearButton.Text = "&Clear";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // dialogButtonBar1
            // 
            this.dialogButtonBar1.AutoSize = true;
            this.dialogButtonBar1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.dialogButtonBar1, 2);
            this.dialogButtonBar1.FormDefaultButtons = true;
            this.dialogButtonBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtonBar1.Location = new System.Drawing.Point(0, 411);
            this.dialogButtonBar1.Margin = new System.Windows.Forms.Padding(0);
            metadataLeaf1.ComponentName = "helpButton";
            metadataLeaf1.Id = 3735;
            metadataLeaf2.ComponentName = "cancelButton";
            metadataLeaf2.Id = 3737;
            metadataLeaf3.ComponentName = "acceptButton";
            metadataLeaf3.Id = 3736;
            this.dialogButtonBar1.MetadataIds.Add(metadataLeaf1);
            this.dialogButtonBar1.MetadataIds.Add(metadataLeaf2);
            this.dialogButtonBar1.MetadataIds.Add(metadataLeaf3);
            this.dialogButtonBar1.MinimumSize = new System.Drawing.Size(300, 23);
            this.dialogButtonBar1.Name = "dialogButtonBar1";
            this.dialogButtonBar1.Padding = new System.Windows.Forms.Padding(0, 20, 5, 0);
            this.dialogButtonBar1.Size = new System.Drawing.Size(572, 43);
            this.dialogButtonBar1.TabIndex = 4;
            this.dialogButtonBar1.HelpButtonClick += new System.EventHandler(this.dialogButtonBar1_HelpButtonClick);
            this.dialogButtonBar1.AcceptButtonClick += new System.EventHandler(this.okButton_Click);
            this.dialogButtonBar1.CancelButtonClick += new System.EventHandler(this.cancelButton_Click);
            this.dialogButtonBar1.ConsolidateMetadataIds();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel1.Controls.Add(this.actionGroupBox, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.dialogLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.appearanceGroupBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.iconGroupBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.dialogButtonBar1, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 10);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(572, 454);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // CustomToolStripButtonForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(592, 474);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormMetadataId = 3725;
            this.HelpButton = true;
            this.HelpContextId = 16;
            metadataLeaf4.ComponentName = "actionGroupBox";
            metadataLeaf4.Id = 6690;
            metadataLeaf4.ThisComponent = this.actionGroupBox;
            metadataLeaf5.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf5.Id = 3729;
            metadataLeaf5.ThisComponent = this.paramTextBox;
            metadataLeaf6.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf6.Id = 3726;
            metadataLeaf6.ThisComponent = this.pathTextBox;
            metadataLeaf7.ComponentName = "browseButton";
            metadataLeaf7.Id = 3727;
            metadataLeaf7.ThisComponent = this.browseButton;
            metadataLeaf8.ComponentName = "actionLabel";
            metadataLeaf8.Id = 6691;
            metadataLeaf8.ThisComponent = this.actionLabel;
            metadataLeaf9.ComponentName = "addParamsButton";
            metadataLeaf9.Id = 3730;
            metadataLeaf9.ThisComponent = this.addParamsButton;
            metadataLeaf10.ComponentName = "dialogLabel";
            metadataLeaf10.Id = 6682;
            metadataLeaf10.ThisComponent = this.dialogLabel;
            metadataLeaf11.ComponentName = "appearanceGroupBox";
            metadataLeaf11.Id = 6683;
            metadataLeaf11.ThisComponent = this.appearanceGroupBox;
            metadataLeaf12.ComponentName = "appearanceLabel";
            metadataLeaf12.Id = 6684;
            metadataLeaf12.ThisComponent = this.appearanceLabel;
            metadataLeaf13.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf13.Id = 6434;
            metadataLeaf13.ThisComponent = this.tooltipTextBox;
            metadataLeaf14.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf14.Id = 3728;
            metadataLeaf14.ThisComponent = this.nameTextBox;
            metadataLeaf15.ComponentName = "showTextCheckBox";
            metadataLeaf15.Id = 6686;
            metadataLeaf15.ThisComponent = this.showTextCheckBox;
            metadataLeaf16.ComponentName = "iconGroupBox";
            metadataLeaf16.Id = 3731;
            metadataLeaf16.ThisComponent = this.iconGroupBox;
            metadataLeaf17.ComponentName = "iconLabel";
            metadataLeaf17.Id = 6685;
            metadataLeaf17.ThisComponent = this.iconLabel;
            metadataLeaf18.ComponentName = "iconPictureBox";
            metadataLeaf18.Id = -1;
            metadataLeaf18.ThisComponent = this.iconPictureBox;
            metadataLeaf19.ComponentName = "selectButton";
            metadataLeaf19.Id = 3733;
            metadataLeaf19.ThisComponent = this.selectButton;
            metadataLeaf20.ComponentName = "clearButton";
            metadataLeaf20.Id = 3734;
            metadataLeaf20.ThisComponent = this.clearButton;
            metadataContainer1.ComponentName = "DialogButtonBar";
            metadataContainer1.MetadataIds.Add(metadataLeaf1);
            metadataContainer1.MetadataIds.Add(metadataLeaf2);
            metadataContainer1.MetadataIds.Add(metadataLeaf3);
            metadataContainer1.ThisComponent = this.dialogButtonBar1;
            this.MetadataIds.Add(metadataLeaf4);
            this.MetadataIds.Add(metadataLeaf5);
            this.MetadataIds.Add(metadataLeaf6);
            this.MetadataIds.Add(metadataLeaf7);
            this.MetadataIds.Add(metadataLeaf8);
            this.MetadataIds.Add(metadataLeaf9);
            this.MetadataIds.Add(metadataLeaf10);
            this.MetadataIds.Add(metadataLeaf11);
            this.MetadataIds.Add(metadataLeaf12);
            this.MetadataIds.Add(metadataLeaf13);
            this.MetadataIds.Add(metadataLeaf14);
            this.MetadataIds.Add(metadataLeaf15);
            this.MetadataIds.Add(metadataLeaf16);
            this.MetadataIds.Add(metadataLeaf17);
            this.MetadataIds.Add(metadataLeaf18);
            this.MetadataIds.Add(metadataLeaf19);
            this.MetadataIds.Add(metadataLeaf20);
            this.MetadataIds.Add(metadataContainer1);
            this.MinimumSize = new System.Drawing.Size(600, 500);
            this.Name = "CustomToolStripButtonForm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "CustomToolStripButtonForm";
            this.actionGroupBox.ResumeLayout(false);
            this.actionGroupBox.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.appearanceGroupBox.ResumeLayout(false);
            this.appearanceGroupBox.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.iconGroupBox.ResumeLayout(false);
            this.iconGroupBox.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Fields

        private ArgumentBindingDictionary _argBindingDic;
        private string _imagePath;
        private CustomToolStripCommand _command;
        private ListBox.ObjectCollection _selectedItems;
        private ListBox.ObjectCollection _availableItems;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.BindingSource bindingSource;

        private BrariVanGroupBox iconGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private BrariVanLabel iconLabel;
        private BrariVanPictureBox iconPictureBox;
        private BrariVanButton selectButton;
        private BrariVanButton clearButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        private BrariVanLabeledTextBox nameTextBox;
        private BrariVanContextMenuStrip paramContextMenuStrip;
        private BrariVanLabeledTextBox tooltipTextBox;
        private BrariVanLabel dialogLabel;
        private BrariVanGroupBox appearanceGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private BrariVanLabel appearanceLabel;

        private BrariVanGroupBox actionGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private BrariVanLabeledTextBox paramTextBox;
        private BrariVanButton addParamsButton;
        private BrariVanLabeledTextBox pathTextBox;
        private BrariVanButton browseButton;
        private BrariVanLabel actionLabel;
        private DialogButtonBar dialogButtonBar1;

        private const int PathFilterId = 3869;

        private const int IconFilterId = 3870;
        private const int PathTitleId = 3871;

        private const int IconTitleId = 3872;
        private const int PathRequiredId = 3873;

        private const int InvalidParamId = 3874;

        private const int NameUniqueId = 4785;
        private BrariVanCheckBox showTextCheckBox;

        #endregion
    }
}
