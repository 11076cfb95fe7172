using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// Extends NumericUpDown by utilizing Metadata
	/// </summary>
	public class BrariVanNumericUpDown : NumericUpDown, IMetadataLinkable, IReadOnlyCapable
	{
		private string _defaultValue = null;

		#region NumericUpDown properties

		/// <summary>
		/// Gets or sets the label to be applied to the control
		/// Returns an empty string, setting is not supported
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public virtual string Label
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the field definition mask.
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
		/// Gets or sets the type of the data stored in field.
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
		[Browsable(false)]
		[ReadOnly(true)]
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

		/// <summary>
		/// Gets or sets the maximum allowed length of the field 
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public virtual int MaxFieldLength
		{
			get
			{
				return -1;
			}
			set
			{
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Sets the ToolTipText property of the control
		/// </summary>
		/// <param name="toolTipText">The new tool tip text</param>
		public virtual void SetToolTip(string toolTipText)
		{

		}

		/// <summary>
		/// Sets the HelpText property for a control
		/// </summary>
		/// <param name="helpText">The new help text</param>
		public virtual void SetHelp(string helpText)
		{

		}

		#endregion

		/// <summary>
		/// Component Designer generated code
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// BrariVanNumericUpDown
			// 
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			this.Select(0, this.Text.Length);
		}

		#region IReadOnlyCapable
		private bool _inheritReadOnly = true;

		/// <summary>
		/// Gets or sets whether the control inherits ReadOnly propery value from parent BrariVanForm; 
		/// </summary>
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
