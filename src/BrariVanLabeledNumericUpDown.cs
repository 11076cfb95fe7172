/*
 * Places a NumericUpDown 15 pixels down, below the inherited label area, and registers it with the
 * labeled-control base through the Control property. Minimum, Maximum, Increment, Value and
 * ReadOnly pass straight through to the spin box, so its own range rules apply to them. Each value
 * change reports a dirty edit through OnControlDirtied. Focusing the box selects its whole text,
 * so a typed number replaces the old one. InheritReadOnly is a stored flag that defaults to true.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms {
	/// <summary>
	/// BrariVanLabeledNumericUpDown adds a label to a NumericUpDown.
	/// </summary>
	public class BrariVanLabeledNumericUpDown : BrariVanLabeledControl, IReadOnlyCapable {
		#region Properties ------------------------------------------------------

		/// <summary>
		/// Gets or sets the minimum allowed value for the spin box (also known as an up-down control).
		/// </summary>
		[Browsable(true)]
		public decimal Minimum {
			// NumericUpDown clamps Value, and raises Maximum if needed, when a new minimum is set.
			// For example, with range 0 to 100 and value 50, setting Minimum to 80 moves Value to
			// 80, so the order of assignments matters.
			get { return this.numericUpDown.Minimum; }
			set { this.numericUpDown.Minimum = value; }
		}

		/// <summary>
		/// Gets or sets the maximum allowed value for the spin box (also known as an up-down control).
		/// </summary>
		[Browsable(true)]
		public decimal Maximum {
			get { return this.numericUpDown.Maximum; }
			set { this.numericUpDown.Maximum = value; }
		}

		/// <summary>
		/// Gets or sets the amount to increment or decrement on each button click.
		/// </summary>
		[Browsable(true)]
		public decimal Increment {
			get { return this.numericUpDown.Increment; }
			set { this.numericUpDown.Increment = value; }
		}

		/// <summary>
		/// Gets the current value of the NumericUpDown
		/// </summary>
		[Browsable(true)]
		public decimal Value {
			// NumericUpDown throws ArgumentOutOfRangeException for a value outside Minimum to
			// Maximum. With the default range of 0 to 100, assigning 150 throws, so set the range
			// before the value.
			get { return this.numericUpDown.Value; }
			set { this.numericUpDown.Value = value; }
		}

		/// <summary>
		/// Provides access to the NumericUpDown component
		/// </summary>
		public NumericUpDown UpDown {
			// Gives direct access to spin box settings that are not forwarded here, such as
			// DecimalPlaces.
			get { return this.numericUpDown; }
		}

		/// <summary>
		/// <see cref="InheritReadOnly"/>
		/// </summary>
		private bool _inheritReadOnly = true;

		/// <summary>
		/// <see cref="ReadOnly"/>
		/// </summary>
		[DefaultValue( false )]
		[Browsable( true )]
		[Category( "Behavior" )]
		public bool ReadOnly {
			// The flag lives on the spin box. When it is set, typing is blocked, but the up/down
			// buttons still change the value.
			get { return this.numericUpDown.ReadOnly; }
			set { this.numericUpDown.ReadOnly = value; }
		}
		#endregion Properties ---------------------------------------------------

		#region Contructors -----------------------------------------------------

		/// <summary>
		/// InitializeComponent creates numericUpDown and wires its Enter and ValueChanged handlers,
		/// so it must run before the spin box is handed to Control.
		/// </summary>
		public BrariVanLabeledNumericUpDown() {
			this.InitializeComponent();

			// Connect the BrariVanLabelControl to the NumericUpDown component
			this.Control = this.numericUpDown;
		}
		#endregion Constructors -------------------------------------------------

		#region Event Handlers --------------------------------------------------

		/// <summary>
		/// ValueChanged fires for changes made by bindings and code as well as by the user, and
		/// every one of them is reported through OnControlDirtied.
		/// </summary>
		private void numericUpDown_ValueChanged(object sender, EventArgs e) {
			OnControlDirtied();
		}

		/// <summary>
		/// Select all text when in focus, but don't mess with the arrow keys.
		/// </summary>
		/// <param name="sender">Object raising the event.</param>
		/// <param name="e">EventArgs provided to the event handler.</param>
		private void numericUpDown_Enter(object sender, EventArgs e) {
            // The selection covers the displayed text. For "42.50", Select(0, 5) selects all five
            // characters, so the next keystroke replaces the number, while the arrow buttons are
            // unaffected.
            numericUpDown.Select(0, numericUpDown.Text.Length);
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

		#region Component Designer
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.NumericUpDown numericUpDown;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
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
			this.numericUpDown = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// numericUpDown
			// 
			this.numericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDown.Location = new System.Drawing.Point(0, 15);
			this.numericUpDown.Margin = new System.Windows.Forms.Padding(0);
			this.numericUpDown.Name = "numericUpDown";
			this.numericUpDown.Size = new System.Drawing.Size(200, 20);
			this.numericUpDown.TabIndex = 0;
			this.numericUpDown.Enter += new System.EventHandler(this.numericUpDown_Enter);
			this.numericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// BrariVanLabeledNumericUpDown
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.numericUpDown);
			this.MinimumSize = new System.Drawing.Size(0, 35);
			this.Name = "BrariVanLabeledNumericUpDown";
			this.Controls.SetChildIndex(this.numericUpDown, 0);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion Component Designer
	}
}
