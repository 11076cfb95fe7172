using System;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;

using BrariVan.Application.Framework.AOM;
using BrariVan.Framework.ErrorHandling;
using System.Collections.Generic;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Represents a combo box used to select values or edit input text.
    /// </summary>
	[LookupBindingProperties("DataSource", "DisplayMember", "ValueMember", "SelectedValue")]
	public class BrariVanLabeledGridLookUpEdit : BrariVanLabeledControl, IReadOnlyCapable, IListControl
	{
		#region Private Variables

		private bool _readOnly;
		private IContainer components;
		protected GridLookUpEdit gridLookUpEdit;
        private bool _inheritReadOnly = true;
		
		#endregion

		#region Constructors
		/// <summary>
		/// InitializeComponent must run first because both AddDefaultButton and the Control
		/// assignment use the editor it creates.
		/// </summary>
		public BrariVanLabeledGridLookUpEdit()
		{
			InitializeComponent();

			AddDefaultButton();

			Control = gridLookUpEdit;
		}

		#endregion

		#region Public Properties

		#region Data-related

        /// <summary>
        /// Gets/Sets the <see cref="T:System.Object"/> containing the data that will populate.
        /// </summary>
        [AttributeProvider(typeof(IListSource))]
        [Category("Data"), DefaultValue(null), Browsable(true), RefreshProperties(RefreshProperties.Repaint)]
        public Object DataSource
        {
            get
            {
                return gridLookUpEdit.Properties.DataSource;
            }
            set
            {
                gridLookUpEdit.Properties.DataSource = value;
            }
        }

        [Browsable(true)]
        public RepositoryItemGridLookUpEdit Properties
        {
            get
            {
                return gridLookUpEdit.Properties;
            }

        }

        /// <summary>
        /// Gets/sets the name of the column within the column collection.
        /// </summary>
        [TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true), Category("Data"), DefaultValue("")]
        public string ValueMember
        {
            get
            {

                return gridLookUpEdit.Properties.ValueMember; ;
            }

            set
            {
                gridLookUpEdit.Properties.ValueMember = value;
            }
        }

        /// <summary>
        /// Gets/sets the name of the column within the column collection.
        /// </summary>
        [Browsable(true), DefaultValue("")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Category("Data")]
        public string DisplayMember
        {
            get
            {
                return gridLookUpEdit.Properties.DisplayMember;
            }

            set
            {

                gridLookUpEdit.Properties.DisplayMember = value;
            }
        }



        /// <summary>
        /// Gets/sets the column's value.
        /// </summary>
        [Bindable(true), DefaultValue(""), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Object SelectedValue
        {
            get
            {
                return this.gridLookUpEdit.EditValue;
            }

            set
            {
                this.gridLookUpEdit.EditValue = value;
            }
        }

        /// <summary>
        /// Gets the underlying <see cref="GridLookUpEdit"/> control for advanced operations.
        /// </summary>
        [Browsable(false)]
		public GridLookUpEdit LookUpEdit
		{
			get { return gridLookUpEdit; }
		}
		#endregion

		#region Layout-related
        /// <summary>
        /// Gets padding required so the warning/error icon is not hidden.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int ErrorIconPadding
        {
            get
            {
                return 2;
            }
        }
		#endregion

		#endregion

		#region Events

		/// <summary>
		/// Handles the <see cref="OnLoad"/> event.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

            // Both checks throw ArgumentException. With the designer defaults of Id and Name they
            // pass unless a form clears ValueMember or DisplayMember.
            if (TDE.IsRunning)
            {
                if (string.IsNullOrEmpty(this.ValueMember))
                {
                    throw new ArgumentException("ValueMember is not defined!");
                }
                if (string.IsNullOrEmpty(this.DisplayMember))
                {
                    throw new ArgumentException("DisplayMember is not defined!");
                }
            }
		}

		#endregion

		#region Public Methods
        /// <summary>
        /// Acts only on key-down messages (256 is the Win32 WM_KEYDOWN). Space or Down opens the
        /// popup when the inner editor has focus, and the key is then consumed. keyData includes
        /// modifiers, so Shift+Down does not match, and every other key goes to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool processed = false;
            if (msg.Msg == 256)
            {
                switch (keyData)
                {
                    case  Keys.Space:
                    case Keys.Down:
                        if (LookUpEdit.Focused)
                        {
                            LookUpEdit.ShowPopup();
                            processed = true;
                        }
                        break;
                }
            }
            if (!processed)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            return processed;
        }
		#endregion

		#region Inherited Events

        /// <summary>
        /// Occurs when the value of EditValue property changes.
        /// </summary>
        public event EventHandler EditValueChanged
        {
            // Subscriptions are forwarded to the inner editor, so handlers receive the
            // GridLookUpEdit as sender, not this control.
            add
            {
                LookUpEdit.EditValueChanged += value;
            }

            remove
            {
                LookUpEdit.EditValueChanged -= value;
            }
        }

		#endregion

		#region Event Routers

		private void lookUpEdit_EditValueChanged(object sender, EventArgs e)
		{
			OnControlDirtied();
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Chooses Ignore handling so an invalid entry does not raise an exception or show the
		/// editor's error message.
		/// </summary>
		private void lookUpEdit_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
		{
			e.ExceptionMode = ExceptionMode.Ignore;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Removes every button the editor had, then adds one Close button flagged as the default
		/// button.
		/// </summary>
		private void AddDefaultButton()
		{
			gridLookUpEdit.Properties.Buttons.Clear();
			gridLookUpEdit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Close) { IsDefaultButton = true });
		}

		#endregion
		
		#region Implementation of IReadOnlyCapable

        /// <summary>
        /// Gets/Sets a value indicating whether the control's value can be changed by the user or by the <see cref="Control.Text"/> property.
        /// </summary>
        /// <returns>
        /// true if the text box is read-only and cannot be modified by the user; otherwise, false. The default is false.
        /// </returns>
		[Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
		[Category("Behavior"), Browsable(true), DefaultValue(true)]
		public bool InheritReadOnly
		{
			get { return _inheritReadOnly; }
			set { _inheritReadOnly = value; }
		}

		[Browsable(true)]
		[Category("Behavior"), DefaultValue(false)]
		public virtual bool ReadOnly
		{
			get { return _readOnly; }
			// Read-only is shown by disabling the inner editor, so in that state the editor also
			// cannot take focus.
			set 
			{
				_readOnly = value;
				gridLookUpEdit.Enabled = !_readOnly;
            }
		}

		#endregion
        
        #region Misc

        public int ItemCount
        {
            get
            {
                // Counts only data sources that implement IList. A null source, or one such as a
                // DataTable that exposes IListSource rather than IList, reports 0.
                IList ds = ((GridLookUpEdit)Control).Properties.DataSource as IList;
                if (ds == null)
                {
                    return 0;
                }
                else
                {
                    return ds.Count;
                }
            }
        }

        #endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit dispose, and the base class
			// then releases the rest.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The 35-pixel minimum and maximum heights leave room for the label above the 20-pixel
		/// editor placed at y=15. AutoPopulateColumns is off, so grid columns must be added before
		/// the popup shows any data.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gridLookUpEdit = new DevExpress.XtraEditors.GridLookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// gridLookUpEdit
			// 
			this.gridLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gridLookUpEdit.Location = new System.Drawing.Point(0, 15);
			this.gridLookUpEdit.Margin = new System.Windows.Forms.Padding(0);
			this.gridLookUpEdit.Name = "gridLookUpEdit";
			this.gridLookUpEdit.Properties.DataSource = null;
			this.gridLookUpEdit.Properties.DisplayMember = "Name";
			this.gridLookUpEdit.Properties.ValueMember = "Id";
			this.gridLookUpEdit.Properties.View.OptionsView.ShowAutoFilterRow = true;
			this.gridLookUpEdit.Properties.NullText = "";
			this.gridLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.gridLookUpEdit.Properties.ImmediatePopup = true;
			this.gridLookUpEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.gridLookUpEdit.Properties.View.OptionsBehavior.AutoPopulateColumns = false;
			this.gridLookUpEdit.Properties.View.OptionsCustomization.AllowFilter = false;
			this.gridLookUpEdit.Properties.View.OptionsView.ShowIndicator = false;
			this.gridLookUpEdit.Properties.View.OptionsCustomization.AllowColumnMoving = false;
			this.gridLookUpEdit.Properties.View.OptionsCustomization.AllowGroup = false;
			this.gridLookUpEdit.Properties.View.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridLookUpEdit.Size = new System.Drawing.Size(177, 20);
			this.gridLookUpEdit.TabIndex = 1;
			this.gridLookUpEdit.EditValueChanged += new System.EventHandler(this.lookUpEdit_EditValueChanged);
			this.gridLookUpEdit.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.lookUpEdit_InvalidValue);
			// 
			// BrariVanLabeledGridLookUpEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridLookUpEdit);
			this.MaximumSize = new System.Drawing.Size(1000, 35);
			this.MinimumSize = new System.Drawing.Size(35, 35);
			this.Name = "BrariVanLabeledGridLookUpEdit";
			this.Controls.SetChildIndex(this.gridLookUpEdit, 0);
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

    }
}
