using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
	public class BrariVanListView : ListView, IMetadataLinkable
	{
		#region Public Methods
		/// <summary>
		/// Initializes a new instance of the BrariVanListView class
		/// </summary>
		public BrariVanListView() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the BrariVanListView class
		///  </summary>
		/// <param name="container"> An IContainer that represents
		/// the container for the BrariVanListView</param>
		public BrariVanListView(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// Initializes the BrariVanListView
		/// </summary>
		private void InitializeComponent()
		{
			// BrariVanListView
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Enables Double Buffering for the list view.
		/// This improves performance during owner drawing, as controls are only drawn in memory
		/// before being written to the screen.  Avoid this option if owner drawing is not used,
		/// as long scroll lags can occur, as the buffer may contain more controls than are visible
		/// at a given time.
		/// </summary>
		[Category("Behavior")]
		[Description("Enables Double Bufferring to minimize flickering during owner drawing.")]
		[DefaultValue(false)]
		public bool DoubleBuffer {
			get { return this.DoubleBuffered; }
			set { this.DoubleBuffered = value; }
		}
		#endregion

		#region IMetadataLinkable Members
		/// <summary>
		/// Gets or sets the description of the default action of the control
		/// Not supported - Control does not accept user input
		/// </summary>
		string IMetadataLinkable.AccessibleDefaultActionDescription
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
		/// Gets or sets the description of the control to be provided to accessibility clients.
		/// Not supported - Control does not accept user input
		/// </summary>
		string IMetadataLinkable.AccessibleDescription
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
		/// Gets or sets the name of the control to be provided to accessibility clients.
		/// Not supported - Control does not accept user input
		/// </summary>
		string IMetadataLinkable.AccessibleName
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
		/// Gets or sets the label to be applied to the control
		/// Always returns "Undefined", setting is not supported
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		string IMetadataLinkable.Label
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
		/// Gets or sets the field definition mask.
		/// Not supported - not a free text entry control
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		string IMetadataLinkable.Mask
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
		/// Not supported 
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		string IMetadataLinkable.DataType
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
		/// Not supported
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		string IMetadataLinkable.DefaultValue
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
		/// Gets or sets the maximum allowed length of the field 
		/// Not supported
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		int IMetadataLinkable.MaxFieldLength
		{
			get
			{
				return -1;
			}
			set
			{
			}
		}

		/// <summary>
		/// Sets the ToolTipText property of the control
		/// Not supported
		/// </summary>
		/// <param name="toolTipText">The new tool tip text</param>
		void IMetadataLinkable.SetToolTip(string toolTipText)
		{

		}

		/// <summary>
		/// Sets the HelpText property for a control
		/// Not supported
		/// </summary>
		/// <param name="helpText">The new help text</param>
		void IMetadataLinkable.SetHelp(string helpText)
		{

		}
		#endregion
	}
}
