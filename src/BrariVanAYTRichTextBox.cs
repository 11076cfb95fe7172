/*
 * Turns RapidSpell's as-you-type spell-checking RichTextBox into a word-wrapping, multi-line
 * editor with a vertical scroll bar and the cut/copy/paste context menu. Its text-change handler
 * marks the top-level BrariVanForm dirty when CausesDirty is true. IMetadataLinkable's
 * accessibility strings and IReadOnlyCapable.ReadOnly map straight onto the base control. Label,
 * Mask, DataType and DefaultValue are fixed at "Undefined", and SetToolTip and SetHelp do nothing,
 * so metadata can change only the accessibility text and read-only state.
 */
using DevExpress.XtraEditors;
using Keyoti.RapidSpell;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms {
	/// <summary>
	/// Extends Keyoti's RapidSpell <see cref="AYTRichTextBox"/>.
	/// </summary>
	public class BrariVanAYTRichTextBox : AYTRichTextBox, IMetadataLinkable, IReadOnlyCapable {
		#region Properties ------------------------------------------------------
		#region Behavior group
		/// <summary>
		/// Property that determines whether entering text in the control
		/// should cause the parent form to become dirty (i.e. prompt the user
		/// before closing in case the form has been modified).
		/// By default, this property [as well as the class member variable _causesDirty]
		/// is set to true.
		/// </summary>
		private bool _causesDirty = true;
		/// <summary>
		/// Read only by BrariVanMemo_TextChanged. Turning it off leaves editing unchanged but stops
		/// that handler from marking the form.
		/// </summary>
		[DefaultValue( true )]
		[Category( "Behavior" )]
		[Browsable( true )]
		public bool CausesDirty {
			get { return _causesDirty; }
			set { _causesDirty = value; }
		}
		#endregion Behavior group
		#region ID interface group
		#region ID interface implementation
		#region IMetadataAssociatable
		[Browsable( false ), ReadOnly( true )]
		/// <summary>
		/// Gets the label
		/// </summary>
		public virtual String Label {
			// Returns "Undefined" and ignores assignments, so any label that metadata supplies is
			// dropped.
			get { return "Undefined"; }
			set { }
		}
		#endregion IMetadataAssociatable
		#region IBrariVanTextEditor
		/// <summary>
		///	Gets/Sets the Input Mask.
		/// </summary>
		[Browsable( false ), ReadOnly( true )]
		public virtual String Mask {
			// Returns "Undefined" and discards assigned masks.
			get { return "Undefined"; }
			set { }
		}
		#endregion IBrariVanTextEditor
		#region IDataTypeDescription
		/// <summary>
		/// Gets the data type of the Underlying value to which the Text property of the 
		/// control is Bound.  This value will only be meaningful when the Text value is
		/// bound to a data source.
		/// </summary>
		[ReadOnly( true ), Browsable( false )]
		public virtual String DataType {
			// Returns "Undefined" whether or not Text is bound, and ignores assignments.
			get { return "Undefined"; }
			set { }
		}
		#endregion IDataTypeDescription
		#region IDefaultable
		/// <summary>
		/// The default value of the Underlying value to which the Text property of the 
		/// control is Bound.  This value will only be meaningful when the Text value is
		/// bound to a data source.
		/// </summary>
		[Browsable( false ), ReadOnly( true )]
		public virtual String DefaultValue {
			// Returns "Undefined" and ignores assignments.
			get { return "Undefined"; }
			set { }
		}
		#endregion IDefaultable
		#region IBrariVanTextEditor
		[Browsable( false ), ReadOnly( true )]
		public Int32 MaxFieldLength {
			// Maps onto the inherited RichTextBox MaxLength, which limits typed and pasted text
			// but not text assigned in code.
			get { return this.MaxLength; }
			set { this.MaxLength = value; }
		}
		#endregion IBrariVanMemoElement
		#region IHelpDescribable
		/// <summary>
		/// Does nothing with the text; being virtual, it lets a subclass add tooltip behavior.
		/// </summary>
		public virtual void SetToolTip( String toolTipText ) { }

		public virtual void SetHelp( String helpText ) { }
		#endregion IHelpDescribable

		#endregion ID interface implementation
		#endregion ID interface group
		#endregion Properties ---------------------------------------------------

		#region Contructors -----------------------------------------------------
		public BrariVanAYTRichTextBox() {
			InitializeComponent();
			// With RichTextBoxScrollBars.Vertical, the bar appears only once the text is taller
			// than the box. For example, three short lines in a tall box show no bar, and the bar
			// appears when lines overflow. Word wrap keeps the horizontal bar from being needed.
			this.WordWrap = true;
			this.ScrollBars = RichTextBoxScrollBars.Vertical;
			this.Multiline = true;
			base.ShowCutCopyPasteContextMenu = true;
		}
		#endregion Contructors --------------------------------------------------

		#region Event Handlers --------------------------------------------------
		/// <summary>
		/// Subscribes BrariVanMemo_TextChanged to TextChanged inside a SuspendLayout/ResumeLayout
		/// pair.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			this.TextChanged += new System.EventHandler(this.BrariVanMemo_TextChanged);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Reacts to every text change, including text set by binding or code and formatting-only
		/// edits that raise TextChanged, and reaches DirtyParentForm only while CausesDirty is
		/// true.
		/// </summary>
		private void BrariVanMemo_TextChanged(object sender, EventArgs e) {
			if( this._causesDirty ) { this.DirtyParentForm(); }
		}

		private void DirtyParentForm() {
			// TopLevelControl is the outermost top-level control. When the box is not on an
			// BrariVanForm, the cast yields null and nothing is marked.
			BrariVanForm form = this.TopLevelControl as BrariVanForm;
			if( form != null ) { form.IsDirty = true; }
		}
		#endregion Event Handlers -----------------------------------------------

		#region Populate / Save -------------------------------------------------
		/// <summary>
		/// <see cref="InheritReadOnly"/>
		/// </summary>
		private bool _inheritReadOnly = true;

		/// <summary>
		/// <inheritDoc />
		/// </summary>
		[Description( "If true, when the parent form is a BrariVanForm, the control's ReadOnly " +
			  "property will be set to true when the parent form's ReadOnly property is true." )]
		[Category( "Behavior" )]
		[DefaultValue( true )]
		[Browsable( true )]
		public bool InheritReadOnly {
			// Only stores the flag, which starts true to match the DefaultValue attribute.
			get { return this._inheritReadOnly; }
			set { this._inheritReadOnly = value; }
		}

		#region IMetadataAssociateable interface
		/// <summary>
		/// The explicit implementations go through base, so metadata text lands on the inherited
		/// Control accessibility properties.
		/// </summary>
		string IMetadataLinkable.AccessibleDefaultActionDescription {
			get { return base.AccessibleDefaultActionDescription; }
			set { base.AccessibleDefaultActionDescription = value; }
		}

		string IMetadataLinkable.AccessibleDescription {
			get { return base.AccessibleDescription; }
			set { base.AccessibleDescription = value; }
		}

		string IMetadataLinkable.AccessibleName {
			get { return base.AccessibleName; }
			set { base.AccessibleName = value; }
		}
		#endregion IMetadataAssociateable interface

		/// <summary>
		/// An explicit implementation, so code holding the box as IReadOnlyCapable switches the
		/// inherited RichTextBox ReadOnly on or off directly.
		/// </summary>
		bool IReadOnlyCapable.ReadOnly {
			get { return base.ReadOnly; }
			set { base.ReadOnly = value; }
		}
		#endregion Populate / Save ----------------------------------------------
	}
}
