/*
 * Places a single-line TextBox 15 pixels down, below the inherited label area, and can make it act
 * as a hyperlink. Text changes report a dirty edit through OnControlDirtied. When a Text binding
 * is present, the binding's null settings are rewritten so that a database null shows as an empty
 * string. With IsHyperLink on, the text is underlined, and a double-click over the text raises
 * HyperLinkDoubleClick for the parent. Ctrl+Enter with the whole text selected raises the same
 * event whatever IsHyperLink is. IsMouseOverText and GetLastTextCharacterWidth work out where the
 * text ends, so double-clicks in the blank area to its right are ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms {
	/// <summary>
	/// BrariVanLabeledTextBox adds a label to a TextBox.
	/// </summary>
	public class BrariVanLabeledTextBox : BrariVanLabeledControl, IReadOnlyCapable {
		#region Properties ------------------------------------------------------

		/// <summary>
		/// The TextBox associated with the control.
		/// </summary>
		[Browsable(false)]
		public TextBox TextBox { 
			// Exposes the inner TextBox, so callers can reach settings that are not forwarded; it
			// is hidden from the designer.
			get { return textBox; }
		}

		/// <summary>
		/// Determines whether the textbox is readonly or not
		/// </summary>
		[DefaultValue( false )]
		[Browsable( true )]
		public bool ReadOnly {
			// Stored on the inner TextBox; the Ctrl+Enter and double-click handlers do not check
			// it, so a read-only box can still raise HyperLinkDoubleClick.
			get { return TextBox.ReadOnly; }
			set { TextBox.ReadOnly = value; }  
		}
		
		/// <summary>
		/// Gets/Sets the value of the PasswordChar property in the textbox.
		/// </summary>
		[DefaultValue( default( char ) )]
		[Browsable( true )]
		public char PasswordChar {
			get { return TextBox.PasswordChar; }
			set { TextBox.PasswordChar = value; }
		}

		/// <summary>
		/// Written only by the IsHyperLink setter; the double-click and Enter handlers read it
		/// through IsHyperLink.
		/// </summary>
		private bool isHyperLinked;
		/// <summary>
		///  Gets/Sets a value specifying whether this control is to act as a hyperlink
		/// control - this is done mainly by attaching some functionality to the text box's doubleClick
		/// event so that the textbox can act as a hyperlink 
		/// (the event handler for the double click raises an event to the parent).
		/// </summary>
		[DefaultValue( false )]
		[Browsable( true )]
		public bool IsHyperLink {
			get { return isHyperLinked; }
			// Each assignment builds a new Font from the current one, keeping the family, size,
			// unit and character set and only setting or clearing the Underline bit. For example,
			// Bold becomes Bold|Underline and goes back to Bold. Assigning false to a font that
			// was never underlined rebuilds a font that looks the same.
			set { 
				isHyperLinked = value;
				if (isHyperLinked) {
					// Underline font
					this.TextBox.Font = new Font( this.TextBox.Font.FontFamily.Name, 
						this.TextBox.Font.Size, this.TextBox.Font.Style | FontStyle.Underline,
						this.TextBox.Font.Unit, this.TextBox.Font.GdiCharSet );
				}else {
					// Non-underline font
					this.TextBox.Font = new Font( this.TextBox.Font.FontFamily.Name, 
						this.TextBox.Font.Size, this.TextBox.Font.Style & ~FontStyle.Underline,
						this.TextBox.Font.Unit, this.TextBox.Font.GdiCharSet );
				}
			}
		}
  
		[Browsable(false)]
		[ReadOnly(true)]
		/// <summary>
		/// Gets or sets the maximum length for the Text property
		/// </summary>
		public override int MaxFieldLength {
			// Maps onto TextBox.MaxLength, so the inner box itself enforces the limit on typed
			// text.
			get { return this.TextBox.MaxLength; }
			set { this.TextBox.MaxLength = value; }
		}

		#endregion Properties ---------------------------------------------------

		#region Events ----------------------------------------------------------
		//we can implement some events that are useful when this control
		//is used as a hyperlink - currently implemented events are:
		// HyperLinkDoubleClick
		
		/// <summary>
		/// This event is raised when the control is used as a hyperlink control
		/// and the user clicks on it.  This event is raised by the event
		/// handlers for the MouseDoubleClick and KeyDown events (see implementation)..
		/// </summary>
		[Category( "Action" )]
		public event EventHandler HyperLinkDoubleClick;
		#endregion Events -------------------------------------------------------

		/// <summary>
		/// <see cref="InheritReadOnly"/>
		/// </summary>
		private bool _inheritReadOnly = true;
        
		#region Contructors -----------------------------------------------------

		/// <summary>
		/// textBox_Enter is added after the designer wires OnEnterTextBox, so both run on Enter in
		/// that order. textBox_Enter selects all the text whatever IsHyperLink is.
		/// </summary>
		public BrariVanLabeledTextBox() {
			this.InitializeComponent();

			// Connect the BrariVanLabelControl to the TextBox component
			this.Control = this.textBox;

			this.textBox.Enter += new EventHandler(textBox_Enter);
		}

		private void textBox_Enter(object sender, EventArgs e) {
			textBox.SelectAll();
		}

		///<summary>Resets the binding "NullValue Property" to empty string (text) so that a NULL in the DataBase is read as "" instead of "Undefined".  Consequently the DataBase will store as NULL instead of "Undefined" when no value exists INSTEAD OF empty strings.</summary>
		private void BrariVanLabeledTextBox_BindingContextChanged( object sender, EventArgs e ) {
			// Runs each time the binding context changes, so the settings are applied again after
			// any rebinding; if no Text binding exists yet, nothing changes. NullValue "" shows a
			// null source value as empty text, and DataSourceNullValue null is the value written
			// back when the text is empty.
			Binding textBinding = this.DataBindings["Text"];

			if( textBinding != null ) {
				textBinding.DataSourceNullValue = null;
				textBinding.NullValue = "";
			}
		}
		#endregion Contructors --------------------------------------------------

		#region Event Handlers --------------------------------------------------
		/// <summary>
		/// Also fires when binding or code sets the text, so loading a value is reported through
		/// OnControlDirtied too.
		/// </summary>
		private void textBox_TextChanged( object sender, EventArgs e ) {
			OnControlDirtied();
		}

        //this function checks whether the current mouse cursor is over the text
        //for the hyperlink to work properly we don't want to raise the event
        //if a user double clicks in the part of the textbox where there
        //is no text (area to the right of the textbox)
        private Boolean IsMouseOverText (Point mousePosition)
        {
            // Only X is compared because a single-line box has one row. The point comes from
            // MouseEventArgs, which is in the TextBox's own client coordinates, the same space
            // GetPositionFromCharIndex uses.
            Point currentMousePos = new Point(mousePosition.X, mousePosition.Y);
                       
            //data in string will always be single line since its not multiline textbox
            Point lastTextCharPos = TextBox.GetPositionFromCharIndex(TextBox.Text.Length - 1);
           
            //the location for the last char measured is the left edge of the char bounding box
            //so we need to estimate for the char width - compute this as a separate function..
            int MostDistantPoint = lastTextCharPos.X + GetLastTextCharacterWidth() ;
            // Example: if the last character starts at x = 140 and is 6 pixels wide, clicks up to
            // x = 146 count as over the text, while a click at x = 150 does not.
            if (currentMousePos.X <= MostDistantPoint)
              return true;            
            else
              return false;            
        }

        //this function computes the width of the last character of the text box
        //this function is used by the above function to see whether the 
        //double click event occured over the text
        private int GetLastTextCharacterWidth ()
        {
            // Two ranges are registered, everything before the last character and the last
            // character alone, and only the second region is used. For "Hello", with a length of
            // 5, the ranges are (0, 4) and (4, 1), and the width of "o" is returned, rounded up by
            // Math.Ceiling.
            int textLength = TextBox.Text.Length;
            CharacterRange[] ranges = { new CharacterRange(0, textLength - 1), new CharacterRange(textLength - 1, 1) };
            Region[] regions = new Region[2];
            Graphics graphics = TextBox.CreateGraphics ();            

            //create a string format
            StringFormat format = new StringFormat();
            // DisplayFormatControl makes control characters draw as visible glyphs, so they are
            // given a measurable width.
            format.FormatFlags = StringFormatFlags.DisplayFormatControl;

            format.SetMeasurableCharacterRanges (ranges);

            // The layout rectangle takes the box's location and size; only the measured width is
            // used, so its position does not change the result.
            Rectangle textBoxRect = new Rectangle(TextBox.Location, TextBox.Size );
            // MeasureCharacterRanges returns one Region per range, in the order the ranges were
            // set, so regions[1] belongs to the last character.
            regions = graphics.MeasureCharacterRanges (TextBox.Text , TextBox.Font,
                textBoxRect,  format);

            //we need to round off to the nearest greatest integer using Math.Ceiling so as not to lose the dimensional accuracy
            int width = (int)(Math.Ceiling(regions[1].GetBounds (graphics).Width));
            foreach (Region region in regions)
                region.Dispose();
            format.Dispose();
            graphics.Dispose();
            return width;
        }
		#endregion Event Handlers -----------------------------------------------

		#region Populate / Save -------------------------------------------------

		/// <summary>
		/// <inheritDoc />
		/// </summary>
		[Description( "If true, when the parent form is a BrariVanForm, the control's ReadOnly " +
			  "property will be set to true when the parent form's ReadOnly property is true." )]
		[Category( "Behavior" )]
		[Browsable( true )]
		[DefaultValue( true )]
		public bool InheritReadOnly {
			get { return this._inheritReadOnly; }
			set { this._inheritReadOnly = value; }
		}

		#endregion Populate / Save ----------------------------------------------
		#region Helper Methods --------------------------------------------------

		///<summary>Handles the MouseDoubleClick event on the TextBox component.  If the IsHyperLink
		/// property of the control itself is set to true and the form is not in design mode,
		/// the event handler makes sure that the event is only raised when the user double
		/// clicks over some text and not the blank area of the textbox.  The BrariVanLabeledTextbox
		/// itself does not have a double click event because it is a composite control
		/// - hence the event is being interecepted to the composite control for convenience.  If the 
		/// above conditions are met, the eventHandler raises an event to its parent
		/// to indicate a double click.</summary>
		private void OnDoubleClickTextBox( object sender, MouseEventArgs e) {
			//check if we need to act like a hyperlink control (as opposed to a textbox)
			//and we are not in the IDE
			if (this.IsHyperLink && !DesignMode && this.TextBox.Text.Length > 0)
			{
				//select all the text in the textbox so that all of it is copied to 
				//the clipboard if the user issues the copy command 
				this.TextBox.SelectAll();  

				//we force the control to update here because if the textbox does not have the 
				//focus, we need to force the update here so that the selection gets
				//highlighted properly 
				//for further info:
				// http://support.microsoft.com/default.aspx?scid=kb;en-us;959743 
				// (hotfix for textbox.Click event)
				this.TextBox.Update();	
				// The text is selected and repainted before the position test, so a double-click
				// in the blank area still selects the whole text but raises no event.
				if (IsMouseOverText(new Point (e.X , e.Y))) //raise event only if the user clicked
				{
					//on the text of the textbox
					//if the event is not null - i.e. some event handler actually
					//exists for this event that the user has defined then raise that event
					if (this.HyperLinkDoubleClick != null) 
					{
						//raise the HyperLinkDoubleClick event in the parent 
						this.HyperLinkDoubleClick(sender, e);
					}
				}
			}
		}
              
		///<summary>Handles the KeyDown event on the TextBox component.  When Ctrl+Enter is
		/// pressed while the whole text is selected, the HyperLinkDoubleClick event is raised.</summary>
		private void OnTextBoxKeyDown( object sender, KeyEventArgs e) {
			// Ctrl+Enter raises HyperLinkDoubleClick only when SelectionLength equals the text
			// length, meaning the whole text is selected, which the Enter handlers arrange on
			// focus. For "abc", a selection of 3 raises the event and a selection of 2 does not.
			// With empty text, a zero-length selection matches as well. The KeyEventArgs is passed
			// on as the event's arguments.
			if (e.Control && e.KeyCode == Keys.Return )
			{
				if (TextBox.Text.Length >= 0)
				{
					int removeIndex = TextBox.Text.Length;
					if (TextBox.SelectionLength ==  removeIndex  )
					{
						if( HyperLinkDoubleClick != null ) {
							HyperLinkDoubleClick( sender, e );
						}
					}
				}
			}
		}

		/// <summary>
		/// This event handler makes sure that whenever the text box gets the focus,
		/// the whole text is selected so that users
		/// can copy the hyperlink text without having to select it all.
		/// </summary>
		/// <param name="sender">Object raising the event.</param>
		/// <param name="e">EventArgs provided to the event handler.</param>
		private void OnEnterTextBox (object sender, EventArgs e)
		{
			//check if we need to act like a hyperlink control (as opposed to a textbox)
            //and we are not in the IDE and the text has at least one char
            if (this.IsHyperLink && !DesignMode && this.TextBox.Text.Length > 0) {
				//select all the text in the textbox so that all of it is copied to 
				//the clipboard if the user issues the copy command 
				this.TextBox.SelectAll();  				
			}
		}
		#endregion Helper Methods -----------------------------------------------

		#region Component Designer
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Created and wired in InitializeComponent; the constructor then hands it to the base
		/// class through Control.
		/// </summary>
		private System.Windows.Forms.TextBox textBox;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Only the designer container is disposed here; the TextBox goes with the base
			// control's children.
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.textBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox.Location = new System.Drawing.Point(0, 15);
			this.textBox.Margin = new System.Windows.Forms.Padding(0);
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(198, 20);
			this.textBox.TabIndex = 1;
			this.textBox.Enter += new System.EventHandler(this.OnEnterTextBox);
			this.textBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnDoubleClickTextBox);
			this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTextBoxKeyDown);
			// 
			// BrariVanLabeledTextBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBox);
			this.Name = "BrariVanLabeledTextBox";
			this.BindingContextChanged += new System.EventHandler(this.BrariVanLabeledTextBox_BindingContextChanged);
			this.Controls.SetChildIndex(this.textBox, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion Component Designer
	}
}
