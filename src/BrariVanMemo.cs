using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrariVan.Utility.Common;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// A multiline text box that supports metadata.
	/// </summary>
	public class BrariVanMemo : TextBox, IMetadataLinkable, IReadOnlyCapable, IDefaultValue 
	{
		private bool _causesDirty = true;
		private string _defaultValue = String.Empty;
		private bool _inheritReadOnly = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="BrariVanMemo"/> class.
		/// </summary>
		public BrariVanMemo()
		{
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Multiline = true;
			this.ScrollBars = ScrollBars.Vertical;
			this.WordWrap = true;
		}

		#region Textbox properties

		/// <summary>
		/// Gets or sets a value indicating whether the control's changes result in setting the parent form's <c>IsDirty</c> property. 
		/// </summary>
		/// <value><c>true</c> if changes to this control cause dirty; otherwise, <c>false</c>. The default value is <c>true</c>. 
		/// When the <c>InheritReadOnly</c> property is <c>false</c>, and the parent form is a <c>BrariVanForm</c>, the <c>ReadOnly</c> 
		/// property of the control will be set to the negation of the value of <c>CausesDirty</c>.</value>
		[Category("Behavior")]
		[DefaultValue(true)]
		[Browsable(true)]
		public bool CausesDirty
		{
			get
			{
			   return _causesDirty;
			}
			set
			{
                _causesDirty = value;
			}
		}

		/// <summary>
		/// Returns "Undefined", setting is not supported
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public virtual string Label
		{
			get
			{
				return "Undefined";
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns "Undefined", setting is not supported
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public virtual string Mask
		{
			get
			{
				return "Undefined";
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns "Undefined", setting is not supported
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public virtual string DataType
		{
			get
			{
				return "Undefined";
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the default value of the field
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		public virtual string DefaultValue
		{
			get
			{
				return _defaultValue;
			}
			set
			{
				_defaultValue = value;
			}
		}
        protected virtual string DefaultBindingName
        {
            get
            {
                return "Text";
            }
        }
        public virtual void SetDefault()
        {
            if (ValueUtility.IsEmptyOrNullString(Text) && !ValueUtility.IsEmptyOrNullString(DefaultValue))
            {
                Text = DefaultValue;
                Binding binding = DataBindings[this.DefaultBindingName];
                if (binding != null)
                {
                    binding.WriteValue();
                }
            }
        }

		/// <summary>
		/// Gets or sets the maximum length for the field
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public int MaxFieldLength
		{
			get { return this.MaxLength; }
			set { this.MaxLength = value; }
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Sets the ToolTipText property of the control
		/// not supported
		/// </summary>
		/// <param name="toolTipText">The new tool tip text</param>
		public virtual void SetToolTip(string toolTipText)
		{

		}

		/// <summary>
		/// Sets the HelpText property for a control
		/// not supported
		/// </summary>
		/// <param name="helpText">The new help text</param>
		public virtual void SetHelp(string helpText)
		{

		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Dirties the parent form when the text changes
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);

            if (_causesDirty)
            {
                DirtyParentForm();
            }
		}

		#endregion

        #region Private Methods

        private void DirtyParentForm()
		{
			var parentForm = this.TopLevelControl as BrariVanForm;
			if ( parentForm != null )
				parentForm.IsDirty = true;
		}

		#endregion

        #region IReadOnlyCapable

        [Category("Behavior")]
        [Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool InheritReadOnly
        {
            get { return _inheritReadOnly; }
            set { _inheritReadOnly = value; }
        }

        #endregion

        #region IMetadataLinkable Members


        protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			UiUtils.InvalidateTextBox(this);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
			UiUtils.InvalidateTextBox(this);
        }

        /// <summary>
        /// Gets or sets the description of the default action of the control
        /// </summary>
        string IMetadataLinkable.AccessibleDefaultActionDescription
        {
            get
            {
                return AccessibleDefaultActionDescription;
            }
            set
            {
                AccessibleDefaultActionDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets the description of the control to be provided to accessibility clients.
        /// </summary>
        string IMetadataLinkable.AccessibleDescription
        {
            get
            {
                return AccessibleDescription;
            }
            set
            {
                AccessibleDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the control to be provided to accessibility clients.
        /// </summary>
        string IMetadataLinkable.AccessibleName
        {
            get
            {
                return AccessibleName;
            }
            set
            {
                AccessibleName = value;
            }
        }
        #endregion

        #region IReadOnlyCapable Members
        /// <summary>
        /// Gets or sets a value indicating whether text in the text box is read-only.
        /// </summary>
        /// <value>
        /// A Boolean value.
        /// </value>
        bool IReadOnlyCapable.ReadOnly
        {
            get
            {
                return ReadOnly;
            }
            set
            {
                ReadOnly = value;
            }
        }
        #endregion 
    }
}
