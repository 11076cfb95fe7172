using System.ComponentModel;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// Extends PictureBox by utilizing Metadata
	/// </summary>
	public class BrariVanPictureBox : PictureBox, IMetadataLinkable
	{

		#region PictureBox properties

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
		/// Returns "Undefined", setting is not supported
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public virtual string DefaultValue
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
		/// Returns -1, setting is not supported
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
		#endregion
	}
}
