/*
 * Wraps a BrariVanSpinEdit in a labeled control for numeric input. MinValue, MaxValue, Increment
 * and Value pass straight through to the inner editor. Each value change is reported through
 * OnControlDirtied, and ReadOnly is forwarded to the editor's own ReadOnly flag.
 */
using System;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanLabeledSpinEdit : BrariVanLabeledControl, IReadOnlyCapable
    {
        #region Private Variables
        private System.ComponentModel.IContainer components;
        private BrariVanSpinEdit spinEdit;
        private bool _inheritReadOnly = true;
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first because it creates spinEdit, which both the button
        /// setup and the Control assignment need.
        /// </summary>
        public BrariVanLabeledSpinEdit()
        {
            InitializeComponent();
            
            this.spinEdit.Properties.AddDefaultButton();

            Control = spinEdit; 
        }
        #endregion

        #region Public Properties
        [Browsable(true)]
        public decimal MinValue
        {
            get { return spinEdit.Properties.MinValue; }
            set { spinEdit.Properties.MinValue = value; }
        }

        [Browsable(true)]
        public decimal MaxValue
        {
            get { return spinEdit.Properties.MaxValue; }
            set { spinEdit.Properties.MaxValue = value; }
        }

        [Browsable(true)]
        public decimal Increment
        {
            get { return spinEdit.Properties.Increment; }
            set { spinEdit.Properties.Increment = value; }
        }

        [Browsable(true)]
        public decimal Value
        {
            get { return spinEdit.Value; }
            set { spinEdit.Value = value; }
        }

        [Browsable(false)]
        public DevExpress.XtraEditors.SpinEdit SpinEdit
        {
            get { return spinEdit; }
        }
        #endregion

        #region Event Routers
        /// <summary>
        /// Wired to the editor's ValueChanged event in InitializeComponent.
        /// </summary>
        private void spinEdit_ValueChanged(object sender, EventArgs e)
        {
            OnControlDirtied();
        }
        #endregion

        #region Implementation of IReadOnlyCapable

        /// <summary>
        /// Gets/Sets a value indicating whether the control is protected from modification.
        /// </summary>
        [Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
        [Category("Behavior"), Browsable(true), DefaultValue(true)]
        public bool InheritReadOnly
        {
            get { return _inheritReadOnly; }
            set { _inheritReadOnly = value; }
        }

        /// <summary>
        /// Unlike the grid lookup control, which disables its editor, this keeps the spin editor
        /// enabled and sets its ReadOnly flag.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior"), DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return this.spinEdit.ReadOnly;
            }

            set
            {
                this.spinEdit.ReadOnly = value;
            }
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the 20-pixel editor at y=15 under the label and sets a 35-pixel minimum height,
        /// with no maximum size.
        /// </summary>
        private void InitializeComponent()
        {
            this.spinEdit = new BrariVanSpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spinEdit
            // 
            this.spinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEdit.Location = new System.Drawing.Point(0, 15);
            this.spinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.spinEdit.Name = "spinEdit";
            this.spinEdit.Size = new System.Drawing.Size(200, 20);
            this.spinEdit.TabIndex = 0;
            this.spinEdit.ValueChanged += new System.EventHandler(this.spinEdit_ValueChanged);
            // 
            // BrariVanLabeledSpinEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spinEdit);
            this.MinimumSize = new System.Drawing.Size(0, 35);
            this.Name = "BrariVanLabeledSpinEdit";
            this.Controls.SetChildIndex(this.spinEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
