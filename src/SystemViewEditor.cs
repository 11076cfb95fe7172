/*
 * Modal dialog for saving a system view. It shows a view's caption, metadata id, version number
 * and display order for editing, plus its table name read-only, and hands the edited values back
 * through properties. Callers open it with Execute for a BrariVanGridView or ExecuteManagedView
 * for an IManagedView and subscribe to AcceptInput to validate. After a true result they read
 * Value, MetaDataID, VersionNumber and DisplayOrder.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrariVan.Core.Localization;
using BrariVan.Core.Security;
using DevExpress.XtraGrid.Views.Base;

namespace BrariVan.Application.Framework.WinForms
{
    public class SystemViewEditor : Form
    {
        #region Local Variables

        private BrariVanGridView _view;
        private IManagedView _managedView;

        private System.ComponentModel.IContainer components = null;
        private BrariVanButton okButton;
        private BrariVanButton cancelButton;
        private Label label1;
        private TextBox textViewName;
        private Label label2;
        private NumericUpDown updownMetaData;
        private TextBox textTableName;
        private Label label3;
        private NumericUpDown upDownVersion;
        private Label label4;
        private NumericUpDown displayOrderUpDown;
        private Label displayOrderLabel;

        #endregion

        #region Event Declarations

        /// <summary>
        /// Raised by the OK button with SaveAsEventArgs; the dialog closes with OK only if the args
        /// come back with IsValid set.
        /// </summary>
        public event EventHandler<SaveAsEventArgs> AcceptInput;

        #endregion

        #region Initialization Methods

        public SystemViewEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When the view has no table name, the name shown falls back to the grid control's active
        /// view properties. Returns true only when the dialog closed with DialogResult.OK.
        /// </summary>
        public bool Execute(BrariVanGridView view)
        {
            _view = view;

            textViewName.Text = view.ViewCaption;
            updownMetaData.Value = view.MetaDataId;
            upDownVersion.Value = view.VersionNumber;
            textTableName.Text = String.IsNullOrEmpty(view.TableName) ? view.BrariVanGridControl.ActiveViewProperties.TableName : view.TableName;
            displayOrderUpDown.Value = view.DisplayOrder;

            ActiveControl = textViewName; // Make sure the name field has the focus when the form opens
            textViewName.SelectAll();

            return (ShowDialog() == DialogResult.OK);
        }

        /// <summary>
        /// Same flow as Execute, but stores the view in ActiveManagedView and shows its TableName
        /// without any fallback.
        /// </summary>
        public bool ExecuteManagedView(IManagedView view)
        {
            _managedView = view;

            textViewName.Text = view.ViewCaption;
            updownMetaData.Value = view.MetaDataId;
            upDownVersion.Value = view.VersionNumber;
            textTableName.Text = view.TableName;
            ActiveControl = textViewName; // Make sure the name field has the focus when the form opens
            displayOrderUpDown.Value = view.DisplayOrder;

            textViewName.SelectAll();

            return (ShowDialog() == DialogResult.OK);
        }

        #endregion

        #region Public Methods

        public BrariVanGridView ActiveView
        {
            get { return _view; }
        }

        public IManagedView ActiveManagedView
        {
            get { return _managedView; }
        }

        public string Value
        {
            get { return textViewName.Text; }
        }

        public int MetaDataID
        {
            get { return Convert.ToInt32(updownMetaData.Value); }
        }

        public int VersionNumber
        {
            get { return Convert.ToInt32(upDownVersion.Value); }
        }

        public int DisplayOrder
        {
            get { return Convert.ToInt32(displayOrderUpDown.Value); }
        }

        #endregion

        #region Event Implementations

        /// <summary>
        /// The args carry the caption and ViewType.System. Setting DialogResult closes the modal
        /// dialog; when the args are not valid the dialog stays open.
        /// </summary>
        private void okClick(object sender, EventArgs e)
        {
            SaveAsEventArgs args = new SaveAsEventArgs(Value, ViewType.System);

            RaiseAcceptInput(args);

            if (args.IsValid)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void RaiseAcceptInput(SaveAsEventArgs args)
        {
            // Copies the delegate to a local before the null check, so a handler removed in
            // between cannot lead to a call through null.
            EventHandler<SaveAsEventArgs> handler = AcceptInput;

            if (handler != null)
            {
                handler( this, args ); 
            }
            
        }

        /// <summary>
        /// Keeps OK disabled while the caption is empty. Because the button starts disabled, it
        /// becomes usable only once Execute or the user puts text in the caption.
        /// </summary>
        private void ViewNameTextChanged(object sender, EventArgs e)
        {
             okButton.Enabled = !String.IsNullOrEmpty(textViewName.Text);
        }

        #endregion

        #region Designer Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The cancel button is set as the form's CancelButton with DialogResult.Cancel, so Escape
        /// or Cancel closes the dialog and Execute returns false.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new BrariVanButton();
            this.cancelButton = new BrariVanButton();
            this.label1 = new System.Windows.Forms.Label();
            this.textViewName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.updownMetaData = new System.Windows.Forms.NumericUpDown();
            this.textTableName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.upDownVersion = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.displayOrderUpDown = new System.Windows.Forms.NumericUpDown();
            this.displayOrderLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.updownMetaData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayOrderUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(116, 272);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(197, 272);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "View Caption:";
            // 
            // textViewName
            // 
            this.textViewName.Location = new System.Drawing.Point(12, 34);
            this.textViewName.Name = "textViewName";
            this.textViewName.Size = new System.Drawing.Size(257, 20);
            this.textViewName.TabIndex = 1;
            this.textViewName.TextChanged += new System.EventHandler(this.ViewNameTextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "MetaData Id:";
            // 
            // updownMetaData
            // 
            this.updownMetaData.Location = new System.Drawing.Point(12, 74);
            this.updownMetaData.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.updownMetaData.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.updownMetaData.Name = "updownMetaData";
            this.updownMetaData.Size = new System.Drawing.Size(257, 20);
            this.updownMetaData.TabIndex = 3;
            this.updownMetaData.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // textTableName
            // 
            this.textTableName.Enabled = false;
            this.textTableName.Location = new System.Drawing.Point(12, 174);
            this.textTableName.Name = "textTableName";
            this.textTableName.Size = new System.Drawing.Size(257, 20);
            this.textTableName.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 157);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 14);
            this.label3.TabIndex = 6;
            this.label3.Text = "TableName:";
            // 
            // upDownVersion
            // 
            this.upDownVersion.Location = new System.Drawing.Point(12, 123);
            this.upDownVersion.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.upDownVersion.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownVersion.Name = "upDownVersion";
            this.upDownVersion.Size = new System.Drawing.Size(257, 20);
            this.upDownVersion.TabIndex = 5;
            this.upDownVersion.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(12, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 14);
            this.label4.TabIndex = 4;
            this.label4.Text = "Version Number:";
            // 
            // displayOrderUpDown
            // 
            this.displayOrderUpDown.Location = new System.Drawing.Point(12, 218);
            this.displayOrderUpDown.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.displayOrderUpDown.Name = "displayOrderUpDown";
            this.displayOrderUpDown.Size = new System.Drawing.Size(257, 20);
            this.displayOrderUpDown.TabIndex = 9;
            // 
            // displayOrderLabel
            // 
            this.displayOrderLabel.AutoSize = true;
            this.displayOrderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.displayOrderLabel.Location = new System.Drawing.Point(12, 201);
            this.displayOrderLabel.Name = "displayOrderLabel";
            this.displayOrderLabel.Size = new System.Drawing.Size(84, 14);
            this.displayOrderLabel.TabIndex = 8;
            this.displayOrderLabel.Text = "Display Order:";
            // 
            // SystemViewEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(287, 309);
            this.Controls.Add(this.displayOrderUpDown);
            this.Controls.Add(this.displayOrderLabel);
            this.Controls.Add(this.upDownVersion);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textTableName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.updownMetaData);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textViewName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemViewEditor";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Save System View";
            ((System.ComponentModel.ISupportInitialize)(this.updownMetaData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayOrderUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
