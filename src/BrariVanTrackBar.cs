/*
 * Extends BrariVanTrackBarControl and implements IMetadataLinkable by passing that interface's
 * three accessibility strings straight to the control's own Accessible properties. The metadata
 * members Label, Mask, DataType and DefaultValue report "Undefined", and MaxFieldLength reports
 * -1; their setters discard the value. SetToolTip and SetHelp do nothing, so metadata applied to
 * this control keeps only the accessibility text. InitializeComponent lays out two BrariVanLabel
 * controls with a TrackBar between them in a flow panel that fills the control, and the control
 * grows and shrinks with that content.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms {
	/// <summary>
	/// BrariVanTrackBar extends BrariVanTrackBarControl and links it to
	/// the metadata of the application.
	/// </summary>
	public class BrariVanTrackBar : BrariVanTrackBarControl, IMetadataLinkable {
		#region Properties ------------------------------------------------------

		#region BrariVanTextBox interface
		/// <summary>
		/// Gets the label
		/// </summary>
		[ReadOnly( true )]
		[Browsable( false )]
		public virtual string Label {
			// Returns the fixed text "Undefined" and ignores assignments, so any label that
			// metadata supplies is dropped.
			get { return "Undefined"; }
			set { }
		}

		/// <summary>
		/// Does nothing with the text. Being virtual, it lets a subclass supply tooltip behavior.
		/// </summary>
		public virtual void SetToolTip( string toolTipText ) { }

		public virtual void SetHelp( string helpText ) { }
		
		/// <summary>
		/// Gets the Input Mask.
		/// </summary>
		[ReadOnly( true )]
		[Browsable( false )]
		public virtual string Mask {
			// Like Label, returns "Undefined" and discards assigned masks.
			get { return "Undefined"; }
			set { }
		}

		/// <summary>
		/// Gets the maximum length for the Text property
		/// </summary>
		public virtual Int32 MaxFieldLength {
			// Always returns -1, whatever was assigned.
			get { return -1; }
			set { }
		}
		#endregion BrariVanTextBox interface

		/// <summary>
		/// Gets the data type of the Underlying value to which the control is Bound.  This value will only be meaningful 
		/// when the value is bound to a data source.
		/// </summary>
		[Browsable( false )]
		[ReadOnly( true )]
		public virtual string DataType {
			// Returns "Undefined" whether or not the control is bound, and discards assignments.
			get { return "Undefined"; }
			set { }
		}

		/// <summary>
		/// The default value of the Underlying value to which the control is Bound.  This value will only be meaningful 
		/// when the value is bound to a data source.
		/// </summary>
		[Browsable( false )]
		[ReadOnly( true )]
		public virtual String DefaultValue {
			// Returns "Undefined" whatever the bound field's default is, and discards assignments.
			get { return "Undefined"; }
			set { }
		}

		/// <summary>
		/// Determines the interval between tic marks in the control's user interface.
		/// </summary>
		public virtual int TickFrequency {
			get { return this.trackBar1.TickFrequency; }
			set { this.trackBar1.TickFrequency = value; }
		}

		/// <summary>
		/// Gets or sets a value that specifies the minimum value of the trackbar
		/// </summary>
		public virtual int Minimum {
			get { return this.trackBar1.Minimum; }
			set { this.trackBar1.Minimum = value; }
		}
		
		/// <summary>
		/// Gets or sets a value that specifies the maximum value of the trackbar
		/// </summary>
		public virtual int Maximum {
			get { return this.trackBar1.Maximum; }
			set { this.trackBar1.Maximum = value; }
		}
		
		/// <summary>
		/// Gets or sets current value of slider
		/// </summary>
		public virtual int value {
			get { return this.trackBar1.Value; }
			set { this.trackBar1.Value = value; }
		}


		#endregion Properties ---------------------------------------------------
		
		#region Component Designer
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Flows left to right and places _brariVanLabel1 at x 3, trackBar1 at x 83 and
		/// _brariVanLabel2 at x 193 inside a 270 by 48 area.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private BrariVanLabel _brariVanLabel1;
		private System.Windows.Forms.TrackBar trackBar1;
		private BrariVanLabel _brariVanLabel2;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Only the designer container is disposed here; the child controls go with the base
			// control's collection.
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
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this._brariVanLabel1 = new BrariVanLabel();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this._brariVanLabel2 = new BrariVanLabel();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Controls.Add(this._brariVanLabel1);
			this.flowLayoutPanel1.Controls.Add(this.trackBar1);
			this.flowLayoutPanel1.Controls.Add(this._brariVanLabel2);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(270, 48);
			this.flowLayoutPanel1.TabIndex = 0;
			// 
			// _brariVanLabel1
			// 
			this._brariVanLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._brariVanLabel1.AutoSize = true;
			this._brariVanLabel1.Location = new System.Drawing.Point(3, 17);
			this._brariVanLabel1.Name = "_brariVanLabel1";
			this._brariVanLabel1.Size = new System.Drawing.Size(74, 13);
			this._brariVanLabel1.TabIndex = 0;
			this._brariVanLabel1.Text = "_brariVanLabel1";
			// 
			// trackBar1
			// 
			this.trackBar1.Location = new System.Drawing.Point(83, 3);
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(104, 42);
			this.trackBar1.TabIndex = 1;
			// 
			// _brariVanLabel2
			// 
			this._brariVanLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._brariVanLabel2.AutoSize = true;
			this._brariVanLabel2.Location = new System.Drawing.Point(193, 17);
			this._brariVanLabel2.Name = "_brariVanLabel2";
			this._brariVanLabel2.Size = new System.Drawing.Size(74, 13);
			this._brariVanLabel2.TabIndex = 2;
			this._brariVanLabel2.Text = "_brariVanLabel2";
			// 
			// BrariVanTrackBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Name = "BrariVanTrackBar";
			this.Size = new System.Drawing.Size(270, 48);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion Component Designer
		
		#region Contructors -----------------------------------------------------
 		public BrariVanTrackBar() :
			base() 
		{
			InitializeComponent();
		}
		#endregion Constructors -------------------------------------------------

		#region Populate / Save -------------------------------------------------

		#region IMetadataAssociateable interface
		/// <summary>
		/// The explicit implementations forward to the inherited Control accessibility properties,
		/// so metadata text becomes what accessibility clients read from the control.
		/// </summary>
		string IMetadataLinkable.AccessibleDefaultActionDescription {
			get { return this.AccessibleDefaultActionDescription; }
			set { this.AccessibleDefaultActionDescription = value; }
		}

		string IMetadataLinkable.AccessibleDescription {
			get { return this.AccessibleDescription; }
			set { this.AccessibleDescription = value; }
		}

		string IMetadataLinkable.AccessibleName {
			get { return this.AccessibleName; }
			set { this.AccessibleName = value; }
		}
		#endregion IMetadataAssociateable interface
		#endregion Populate / Save ----------------------------------------------
	}
}
