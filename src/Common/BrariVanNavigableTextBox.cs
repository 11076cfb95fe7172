using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms.Common
{
	/// <summary>
	/// A labeled text box with a navigation button that raises the NavigationClick event.
	/// </summary>
	public class BrariVanNavigableTextBox : BrariVanLabeledControl, IReadOnlyCapable
	{
		/// <summary>
		/// ErrorProviderWidth is the width reserved for BrariVanLabeled controls
		/// so that the controls will not overlap the ErrorProvider, which may be active in some situations
		/// </summary>
		protected const int ErrorProviderWidth = 19;

		private System.ComponentModel.IContainer components = null;
		private bool _isNavigationEnabled = true;
		private bool _inheritReadOnly = true;

		private TextBox textBox;
		private System.Windows.Forms.Button navigationButton;

		/// <summary>
		/// Occurs when the navigation button is clicked
		/// </summary>
		[Category("Action")]
		public event EventHandler NavigationClick;

		/// <summary>
		/// Gets the inner text box
		/// </summary>
		[Browsable(false)]
		public TextBox TextBox
		{
			get { return textBox; }
		}

		/// <summary>
		/// Gets the navigation button
		/// </summary>
		[Browsable(false)]
		public Button Button
		{
			get { return navigationButton; }
		}

		/// <summary>
		/// Gets or sets whether the control can accept user data
		/// </summary>
		[Browsable(true)]
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return TextBox.ReadOnly; }
			set { TextBox.ReadOnly = value; }
		}

		/// <summary>
		/// Gets or sets the character used to mask the characters of a password
		/// </summary>
		[Browsable(true)]
		[DefaultValue('\0')]
		public char PasswordChar
		{
			get { return TextBox.PasswordChar; }
			set { TextBox.PasswordChar = value; }
		}

		/// <summary>
		/// Gets or sets controls if the 'AddOn' button click is invoked
		/// </summary>
		[DefaultValue(true)]
		[Browsable(true)]
		public bool IsNavigationEnabled
		{
			get { return _isNavigationEnabled; }
			set 
			{ 
				_isNavigationEnabled = value;
				navigationButton.Visible = value;
				LayoutControls();
			}
		}
		
		/// <summary>
		/// Gets or sets whether the navigation button is enabled
		/// </summary>
		[Browsable(true)]
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return navigationButton.Enabled; }
			set { navigationButton.Enabled = value; }
		}

		/// <summary>
		/// Gets or sets the image that is displayed on the control.
		/// </summary>
		[Browsable(true)]
		public Image ButtonImage
		{
			get { return navigationButton.BackgroundImage; }
			set { navigationButton.BackgroundImage = value; }
		}

		/// <summary>
		/// Gets or sets the maximum length of the TextBox
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public override int MaxFieldLength
		{
			get
			{
				return TextBox.MaxLength;
			}
			set
			{
				TextBox.MaxLength = value;
			}
		}

		/// <summary>
		/// Override ErrorIconPadding to account for AddOn control
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int ErrorIconPadding
		{
			get
			{
				// Start with the error icon width.
				int iPadding = 2;

				// If the navigation button is visible, account for its width too.
				if (navigationButton.Visible)
				{
					iPadding = AddOnTheFlyTotalWidth() + 2;
				}

				return iPadding;
			}
		}

		#region Construction and binding

		public BrariVanNavigableTextBox()
		{

			InitializeComponent();

			this.Control = textBox;
			textBox.Enter += textBox_Enter;
			
		}

		void textBox_Enter(object sender, EventArgs e)
		{
			textBox.SelectAll();
		}

		/// <summary>
		/// Sets the Binding.DataSourceNullValue to null and the Binding.NullValue to an empty string
		/// </summary>
		private void BrariVanNavigableTextBox_BindingContextChanged(object sender, EventArgs e)
		{
			Binding binding = this.DataBindings["Text"];
			if (binding != null)
			{
				binding.DataSourceNullValue = null;
				binding.NullValue = "";
			}
		}

		#endregion

		#region Property Events
		private void textBox_TextChanged(object sender, System.EventArgs e)
		{
			OnControlDirtied();
		}
		#endregion Property Events

		#region Other Events
		/// <summary>
		/// Forwards the Click message
		/// </summary>
		private void OnNavigationButtonClick(object sender, EventArgs e)
		{
			if (IsNavigationEnabled && !DesignMode)
			{
				if (NavigationClick != null)
				{
					NavigationClick(sender, e);
				}
			}
		}
		#endregion Other Events

		#region Overrides

		#region LayoutControls

		protected override void LayoutControls()
		{
			// We're using the AddOn just to paint the button to the right of the TextBox
			if (HasControlAssigned && navigationButton != null)
			{

				if (HasPaddingForErrorIcon)
				{
					textBox.Width = (Width - ErrorIconPadding - ErrorProviderWidth);
				}
				else
				{
					textBox.Width = Width;
				}

				if (_isNavigationEnabled)
				{
					if (!HasPaddingForErrorIcon)
					{
						textBox.Width -= (navigationButton.Margin.Left + navigationButton.Width);
					}

					int x = textBox.Width + navigationButton.Margin.Left;
					int y = navigationButton.Location.Y;
					Point buttonLoc = new Point(x, y);
					navigationButton.Location = buttonLoc;
					navigationButton.Visible = true;
				}
			}
		}

		#endregion LayoutControls


		#endregion Overrides

		#region Private utility methods

		/// <summary>
		/// Returns the total amount of width to reserve for the navigation button & remove from its parent's padding.
		/// </summary>
		/// <returns>Width (in pixels) of the navigation button and its left margin.</returns>
		protected int AddOnTheFlyTotalWidth()
		{
			var result = 0;
			if (navigationButton.Visible)
			{
				result = navigationButton.Margin.Left + navigationButton.Width;
			}
			return result;
		}

		#endregion Private utility methods

		#region IReadOnlyCapable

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

		#region Component Designer generated code
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox = new System.Windows.Forms.TextBox();
			this.navigationButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox.Location = new System.Drawing.Point(0, 15);
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(174, 20);
			this.textBox.TabIndex = 1;
			this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // navigationButton
            // 
            this.navigationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.navigationButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.navigationButton.CausesValidation = false;
			this.navigationButton.Location = new System.Drawing.Point(179, 15);
			this.navigationButton.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.navigationButton.Name = "navigationButton";
			this.navigationButton.Size = new System.Drawing.Size(21, 21);
			this.navigationButton.TabIndex = 2;
			this.navigationButton.TabStop = true;
			this.navigationButton.UseVisualStyleBackColor = true;
			this.navigationButton.Click += new System.EventHandler(this.OnNavigationButtonClick);
            // 
            // BrariVanNavigableTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.navigationButton);
            this.Controls.Add(this.textBox);
            this.Name = "BrariVanNavigableTextBox";
            this.Controls.SetChildIndex(this.textBox, 0);
            this.Controls.SetChildIndex(this.navigationButton, 0);
            this.BindingContextChanged += new System.EventHandler(this.BrariVanNavigableTextBox_BindingContextChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion Component Designer generated code
	}
}
