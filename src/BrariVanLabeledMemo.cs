/*
 * Wraps a multi-line, vertically scrolling TextBox in a white panel below the inherited label area
 * and hands it to the labeled-control base through the Control property, so the base can treat it
 * like any other editor. Every text change reports a dirty edit through OnControlDirtied. Entering
 * the box puts the caret after the last character and scrolls it into view. ReadOnly,
 * AcceptsReturn, AcceptsTab, PasswordChar and MaxFieldLength all pass straight through to the
 * inner TextBox. InheritReadOnly is only a stored flag that defaults to true.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrariVan.Utility.Common;

namespace BrariVan.Application.Framework.WinForms {
	/// <summary>
	/// BrariVanLabeledMemo adds a label to a multi-line TextBox.
	/// </summary>
	public class BrariVanLabeledMemo : BrariVanLabeledControl, IReadOnlyCapable {
		#region Properties ------------------------------------------------------

		/// <summary>
		/// The TextBox associated with the control.
		/// </summary>
		[Browsable(false)]
		public TextBox TextBox { 
			// Exposes the inner TextBox itself, so callers can reach TextBox settings that this
			// control does not forward; it is hidden from the designer's property grid.
			get { return textBox; }
		}

		/// <summary>
		/// Allows you to make the text in the textbox readonly.
		/// </summary>
		[DefaultValue(false), Browsable(true)]
		public bool ReadOnly {
			// The value is held by the inner TextBox, not by this control, so setting it here or
			// on TextBox gives the same result.
			get { return TextBox.ReadOnly; }
			set { TextBox.ReadOnly = value; }
		}

		/// <summary>
		/// In a multi-line TextBox control, specifies whether the Enter key creates 
		/// a new line of text in the text box or activates the default button 
		/// for the form.
		/// </summary>
		[DefaultValue(false)]
		public Boolean AcceptsReturn {
			get { return TextBox.AcceptsReturn; }
			set { TextBox.AcceptsReturn = value; }
		}

		/// <summary>
		/// In a multi-line TextBox control, specifies whether pressing the 
		/// TAB key in a multi-line text box control types a TAB character in 
		/// the control instead of moving the focus to the next control in the tab order.
		/// </summary>
		[DefaultValue(false)]
		public Boolean AcceptsTab {
			get { return TextBox.AcceptsTab; }
			set { TextBox.AcceptsTab = value; }
		}

		/// <summary>
		/// Gets or sets the character used to mask characters of a password in a single-line TextBox control.
		/// </summary>
		[DefaultValue(default(char)), Browsable(true)]
		public char PasswordChar {
			get { return TextBox.PasswordChar; }
			set { TextBox.PasswordChar = value; }
		}

		/// <summary>
		/// <see cref="InheritReadOnly"/>
		/// </summary>
		private bool _inheritReadOnly = true;
		#endregion Properties ---------------------------------------------------

		#region Contructors -----------------------------------------------------
		/// <summary>
		/// InitializeComponent must run first because it creates textBox; assigning Control before
		/// that would give the base class a null editor.
		/// </summary>
		public BrariVanLabeledMemo() {
			this.InitializeComponent();

			this.Control = this.textBox;
			// This repeats the designer's Multiline setting, so the box stays multi-line even if
			// the designer block changes.
			this.textBox.Multiline = true;

			this.textBox.Enter += new EventHandler( this.textBox_Enter );
		}

		// Move cursor to the END of the field.
		private void textBox_Enter(object sender, EventArgs e) {
			// Select(length, length) starts the selection at the end of the text, and because no
			// text lies past that point the selection collapses to a caret. For a 12-character
			// memo the caret lands at index 12, and ScrollToCaret brings the last line into view.
			int length = this.textBox.Text.Length;
			this.textBox.Select(length, length);
			this.textBox.ScrollToCaret();
		}
		#endregion Contructors --------------------------------------------------

		#region Event Handlers --------------------------------------------------

		/// <summary>
		/// TextChanged also fires when data binding or code sets the text, so populating the memo
		/// is reported through OnControlDirtied as well.
		/// </summary>
		private void textBox_TextChanged(object sender, EventArgs e) {
			OnControlDirtied();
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
			// Only stores the flag. It starts true, which matches the DefaultValue attribute, so
			// the designer writes it into generated code only when it is turned off.
			get { return this._inheritReadOnly; }
			set { this._inheritReadOnly = value; }
		}

		[Browsable(false)]
		[ReadOnly(true)]
		/// <summary>
		/// Gets or sets the maximum length for the Text property of the Textbox.
		/// </summary>
		public override int MaxFieldLength {
			// Overrides the base class's field length so that it maps onto TextBox.MaxLength; the
			// limit is then enforced by the inner box as the user types.
			get { return this.textBox.MaxLength; }
			set { this.textBox.MaxLength = value; }
		}
		#endregion Populate / Save ----------------------------------------------

		#region Component Designer
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBox;
		/// <summary>
		/// Sits at y = 15 under the label area and hosts the docked TextBox; its four-side anchor
		/// makes the memo grow and shrink with the control.
		/// </summary>
		private System.Windows.Forms.Panel hiddenPanel;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Only the designer container is disposed here; the child panel and TextBox are
			// disposed through the base control's collection.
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
			this.hiddenPanel = new System.Windows.Forms.Panel();
			this.hiddenPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox.Location = new System.Drawing.Point(0, 0);
			this.textBox.Margin = new System.Windows.Forms.Padding(0);
			this.textBox.Multiline = true;
			this.textBox.Name = "textBox";
			this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox.Size = new System.Drawing.Size(200, 20);
			this.textBox.TabIndex = 1;
			this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// hiddenPanel
			// 
			this.hiddenPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hiddenPanel.BackColor = System.Drawing.Color.White;
			this.hiddenPanel.Controls.Add(this.textBox);
			this.hiddenPanel.Location = new System.Drawing.Point(0, 15);
			this.hiddenPanel.Name = "hiddenPanel";
			this.hiddenPanel.Size = new System.Drawing.Size(200, 20);
			this.hiddenPanel.TabIndex = 2;
			// 
			// BrariVanLabeledMemo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.hiddenPanel);
			this.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.TopRight;
			this.Name = "BrariVanLabeledMemo";
			this.Controls.SetChildIndex(this.hiddenPanel, 0);
			this.hiddenPanel.ResumeLayout(false);
			this.hiddenPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion Component Designer
	}
}
