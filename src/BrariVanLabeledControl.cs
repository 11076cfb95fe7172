/*
 * Wraps one inner control with a caption label and lays the two out either stacked, with the label
 * on top, or side by side, with the label on the left. Room is kept at the right edge for a
 * validation error icon. A subclass supplies the inner control through the protected Control
 * setter, and Text, Tag, DataBindings and the Validating/Validated events are then forwarded to
 * it. InitializeLayout places the label and control and then calls LayoutControls to set the
 * control's width; OnLoad, OnResize and several property setters rerun these. Caption, IsRequired
 * and ApplyColon add localized suffixes to the label text, and OnControlDirtied can mark a parent
 * BrariVanForm dirty.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using Security = BrariVan.Core.Security;
using core = BrariVan.Core.Localization;

#region BrariVanLabeledControl

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The explicit IMetadataLinkable members near the end of the class map the interface's
    /// accessibility properties straight onto the inherited Control properties.
    /// </summary>
    public class BrariVanLabeledControl : UserControl, IDefaultValue, IRequireCapable, IReusableMnemonicsCapable, IMetadataLinkable
    {
		#region Interactive Constructs

		/// <summary>
		/// Handlers are attached to the inner control, not to this UserControl, so Control must
		/// already be assigned whenever a handler is added or removed.
		/// </summary>
		public event CancelEventHandler Validating
		{
			add { Control.Validating += value; }
			remove { Control.Validating -= value; }
		}

		public event EventHandler Validated
		{
			add { Control.Validated += value; }
			remove { Control.Validated -= value; }
		}

		#endregion

		#region Layout Properties

		private ErrorIconAlignment _errorIconAlignment = ErrorIconAlignment.MiddleRight;
		/// <summary>
		/// Gets or sets the alignment for the error icon that will show if validation fails.
		/// </summary>
		[Browsable(true)]
		public ErrorIconAlignment ErrorIconAlignment
		{
			get { return _errorIconAlignment; }
			set { _errorIconAlignment = value; }
		}

		#endregion

		protected FlowLayoutPanel _flowLayoutPanel;

		/// <summary>
		/// A change relays out the label and control at once only in design mode. At run time
		/// InitializeLayout runs again only from OnLoad for Left or from a FixedLabelSize change,
		/// while LayoutControls on resize already uses the new value when it sizes the control.
		/// </summary>
		private LabelPosition _labelPosition;
		[Category("Appearance")]
		[Browsable(true)]
		[DefaultValue(LabelPosition.Top)]
		public virtual LabelPosition LabelPosition
		{
			get { return _labelPosition; }
			set
			{
				if (_labelPosition != value)
				{
					_labelPosition = value;
					if (DesignMode)
					{
						InitializeLayout();
					}
				}
			}
		}

		/// <summary>
		/// When nonzero, LayoutControls gives the inner control exactly this width. For Left it
		/// also right-aligns the control and stretches the label over the space that is left; zero
		/// lets the control fill the available width.
		/// </summary>
		private int _fixedControlSize = 0;
		[Browsable(true)]
		[Category("Appearance")]
		[DefaultValue(0)]
        [Description("Only used when the Label Position is Left")]
		public int FixedControlSize
		{
			get { return _fixedControlSize; }
			set
			{
				if (_fixedControlSize != value)
				{
					_fixedControlSize = value;
					if (this.DesignMode)
					{
						InitializeLayout();
					}
				}
			}
		}

		/// <summary>
		/// This setter reruns InitializeLayout in every mode, not only in design mode. The value
		/// takes effect only for Left position and only while FixedControlSize is zero.
		/// </summary>
		private int _fixedLabelSize = 0;
        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(0)]
        [Description("Only used when the Label Position is Left")]
        public int FixedLabelSize
        {
            get { return _fixedLabelSize; }
            set
            {
                if (_fixedLabelSize != value)
                {
                    _fixedLabelSize = value;
                    InitializeLayout();
                }
            }
        }

        /// <summary>
        /// Positions the label and inner control for the current LabelPosition and then lets
        /// LayoutControls set the control's width. SuspendLayout and ResumeLayout(false) stop the
        /// intermediate anchor and size changes from each starting a layout pass.
        /// </summary>
        private void InitializeLayout()
        {
			SuspendLayout();
			// AutoSize is switched back on first so that an earlier fixed-size pass can't leave
			// the label at a stale width; the branches below switch it off again where a fixed
			// width is wanted.
			label.AutoSize = true;
            if (LabelPosition == LabelPosition.Left)
            {
                label.Anchor = AnchorStyles.Left | AnchorStyles.Top;
                label.TextAlign = ContentAlignment.TopRight;
                label.Padding = new Padding(0, 3, 2, 0);

                if (Control != null)
                {
					// With a fixed control width the label is anchored on all sides and not
					// auto-sized. Its final width and the control's location are set in
					// LayoutControls, so no location is set here.
					if (FixedControlSize != 0)
					{
						this.AutoSize = false;
						label.AutoSize = false;
						label.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
					}
					else
					{
						//Use the FixedLabelSize only if the Fixed Control Size is not in use)
						if (FixedLabelSize != 0)
						{
							// Keeps the measured height and forces only the width. Example:
							// FixedLabelSize 120 with a 13-pixel-high label gives a 120x13 label
							// and puts the control at x = 120.
							int height = label.Size.Height;
							label.AutoSize = false;
							label.Size = new Size(FixedLabelSize, height);
						}
						Control.Location = new Point(label.Size.Width, 0);
					}
                }
            }
            else
            {
                label.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                label.TextAlign = ContentAlignment.TopLeft;
                label.Margin = new Padding(0, 0, 0, 2);
                
                if (Control != null)
                {
                    // The control goes just below the label plus the label's vertical margins.
                    // Example: label height 13, top margin 0 and bottom margin 2 put the control
                    // at y = 15.
                    Control.Location = new Point(0, label.Size.Height + label.Margin.Top + label.Margin.Bottom);
                }
            }

            // we need to update the layout to make sure the 
            // control is positioned correctly.
            LayoutControls();
			ResumeLayout(false);
        }

		/// <summary>
		/// When this is false, OnControlDirtied leaves the parent form's dirty flag alone.
		/// </summary>
		[Category("Behavior")]
		[Browsable(true)]
		[DefaultValue(true)]
        public bool CausesDirty
        {
			get { return _causesDirty; }
			set { _causesDirty = value; }
        }

		[Browsable(false)]
		[DefaultValue("")]
		public string FormKey
		{
			get { return _formKey; }
			set { _formKey = value; }
		}

		[Browsable(false)]
		public string NameSuffix
		{
			// Returns the runtime type name, so a subclass reports its own name.
			get { return GetType().Name; }
		}
		
		#region Label, Caption, LabelControl

		[Browsable(true)]
		public Label LabelControl
		{
			get { return label; }
		}

		/// <summary>
		/// The setter stores the raw text first. If ApplyColon is set, it trims that text and
		/// formats it with the localized colon pattern, so " Name " becomes "Name:" with the
		/// fallback "{0}:". ApplyColon has to be set before Caption for the colon to appear. The
		/// getter returns the label text as shown, including any required marker.
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[Localizable(true)]
		public string Caption
		{
			get { return label.Text; }
			set 
			{
				label.Text = value;
				if(ApplyColon)
				{
					label.Text = String.Format(ColonFormatter, label.Text.Trim()); 
				}
				if (DesignMode)
				{
					InitializeLayout();
				}
			}
		}

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
		public override string Text
		{
			get
			{
				// With no inner control, reads return an empty string and writes are dropped.
				return !HasControlAssigned ? "" : _control.Text;
			}
			set
			{
				if (HasControlAssigned)
				{
					_control.Text = value;
				}
			}
		}

		/// <summary>
		/// Declared with new, so code that holds this object through a Control or UserControl
		/// reference reaches the inherited Tag, not this forwarding property.
		/// </summary>
		[Bindable(true)]
		[Browsable(true)]
		public new object Tag
		{
			get
			{
				return !HasControlAssigned ? "" : _control.Tag;
			}
			set
			{
				if (HasControlAssigned)
				{
					_control.Tag = value;
				}
			}
		}

		#endregion

        #region Private Members
		
		[Browsable(true)]
		[DefaultValue(true)]
		private bool _hasPaddingForErrorIcon = true;
		/// <summary>
		/// Turning padding off also sets the stored amount to 0, so turning it back on leaves
		/// ErrorIconPadding at 0 until the protected setter assigns a new value. LayoutControls
		/// uses this flag to reserve ValidationIconRightPadding pixels.
		/// </summary>
		[Browsable(true)]
        public bool HasPaddingForErrorIcon
        {
            get { return _hasPaddingForErrorIcon; }
			set 
			{ 
				_hasPaddingForErrorIcon = value;
				if (!_hasPaddingForErrorIcon)
				{
					_errorIconPadding = 0;
				}
			}
        }

		/// <summary>
		/// Starts at 2, the same value as DefaultErrorIconPadding.
		/// </summary>
		private int _errorIconPadding = 2;
		/// <summary>
		/// Gets/Sets the amount of padding (in pixels) that is reserved for the error message icon.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int ErrorIconPadding
		{
			get
			{
				int padding = 0;
				// Whenever the flag is off, 0 is returned, whatever amount is stored.
				if (HasPaddingForErrorIcon)
				{
					padding = _errorIconPadding;
				}
				return padding;
			}
			protected set
			{
				_errorIconPadding = value;
				// Any nonzero value switches the padding flag back on; assigning 0 leaves the flag
				// as it was. The layout is redone in both cases.
				if (_errorIconPadding != 0)
				{
					HasPaddingForErrorIcon = true;
				}

				LayoutControls();
			}
		}

		#endregion

		#region IDefaultValue Members

		/// <summary>
		/// Gets or sets the value this control defaults to when visible
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public virtual string DefaultValue
		{
			get { return _defaultValue; }
			set { _defaultValue = value; }
		}

		/// <summary>
		/// Gets the name of the property to which databindings will be made
		/// </summary>
		protected virtual string DefaultBindingName
		{
			// The name of the property that bindings target; subclasses may override it.
			get { return "Text"; }
		}

		/// <summary>
		/// Fills in DefaultValue only when the utility reports Text as empty and DefaultValue as
		/// not empty. It then pushes the new text through every binding with WriteValue, so the
		/// data source sees it without waiting for validation. DataBindings here is the inner
		/// control's collection once one is assigned.
		/// </summary>
		public virtual void SetDefault()
		{
			if (BrariVan.Utility.Common.ValueUtility.IsEmptyOrNullString(Text) && !BrariVan.Utility.Common.ValueUtility.IsEmptyOrNullString(DefaultValue))
			{
				Text = DefaultValue;
				foreach (Binding b in DataBindings)
				{
					b.WriteValue();
				}
			}
		}

		#endregion

		#region Static Variables

		// these cache the localized label strings
		private static string _colonFormatter;
		private static string _localizedValidationLabel;
		[Browsable(false)]
		private static string ColonFormatter
		{
			get
			{
				// The string is fetched once from the default localizer under id
				// ColonFormatterMetadataId, with "{0}:" as the fallback. It is then kept in a
				// static field that all instances share.
				if (_colonFormatter == null)
					_colonFormatter = core.Localization.GetDefaultLocalizer().GetLabelLocalized(ColonFormatterMetadataId,
																								 DefaultColonFormatterString);
				return _colonFormatter;
			}
		}

		/// <summary>
		/// The required marker that IsRequired appends. It is looked up once under
		/// RequiredStarMetadataId, with "*" as the fallback, and shared by all instances.
		/// </summary>
		public static string LocalizedValidationLabel
		{
			get
			{
				if (_localizedValidationLabel == null)
					_localizedValidationLabel = core.Localization.GetDefaultLocalizer().GetLabelLocalized(
						RequiredStarMetadataId, DefaultRequiredStar);
				return _localizedValidationLabel;
			}
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Left runs the full InitializeLayout so the control starts after the label's measured
			// width. Top only recomputes the control's width and keeps the existing positions.
			if (LabelPosition == LabelPosition.Left)
			{
				InitializeLayout();
			}
			else
			{
				LayoutControls();
			}
		}


        #region Database Binding

		/// <summary>
		/// Alias for Caption, so assigning it applies the same colon formatting.
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
        public virtual string Label
	    {
	        get { return Caption; }
            set { Caption = value; }
	    }

	    /// <summary>
	    /// Mask, DataType and MaxFieldLength return fixed values here ("", "Undefined" and -1) and
	    /// their setters discard the value. Overrides can supply real ones.
	    /// </summary>
	    [ReadOnly(true)]
	    [Browsable(false)]
	    public virtual string Mask
	    {
	        get { return "";}
	        set { }
	    }

		[Browsable(false)]
		[ReadOnly(true)]
		public virtual string DataType
		{
			get { return "Undefined"; }
			set { }
		}

	    [ReadOnly(true)]
	    [Browsable(false)]
	    public virtual int MaxFieldLength
	    {
	        get { return -1; }
	        set { }
	    }

	    /// <summary>
	    /// Empty virtual hooks; calling them here has no effect.
	    /// </summary>
	    public virtual void SetToolTip(string toolTipText)
	    {
	    }

	    public virtual void SetHelp(string helpText)
	    {
	    }

	    private string _defaultValue;
        #endregion

		#region Private Properties

		// gets a value that indicates whether or not this instance has
		// a control reference assigned to it
		protected bool HasControlAssigned
		{
			get { return _control != null; }
		}

		/// <summary>
		/// The setter also gives the inner control the TabIndex right after the label's, so tab
		/// order goes from the label to the control. The value must be non-null because its
		/// TabIndex is set straight away. This setter does not add the control to Controls.
		/// </summary>
		[Browsable(false)]
		public Control Control
		{
			get { return _control; }
			protected set 
			{ 
				_control = value; 
				_control.TabIndex = LabelControl.TabIndex + 1;
			}
		}

		private Control _control;
		private string _formKey;
		private bool _isRequired = false;

		#endregion

		#region Protected methods

		protected override void OnSizeChanged(EventArgs e)
		{
			// Resize Amnesia Issue
			// This is fixed in .NET 3.5 SP 1, but until Microsoft pushes 
			// this patch via MS Update, we need this work around
			if (IsHandleCreated && Is64BitOperatingSystem)
			{
				BeginInvoke(new MethodInvoker(() => ah(e)));
			}
			else
			{
				ah(e);
			}
		}

		/// <summary>
		/// Determines whether or not the control or one of its children has input focus
		/// </summary>
		private bool IsThisControlTheActiveControl()
		{
			// Looks only at the inner control and its direct children, not at deeper descendants.
			// Control must be assigned.
			if (ActiveControl == Control)
			{
				return true;
			}

			foreach (Control c in Control.Controls)
			{
				if (ActiveControl == c)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Takes the key only if the label shows mnemonics, the character is the caption's
		/// mnemonic, the inner control can be selected, and focus is not already inside it. In any
		/// other case it returns false, so the form keeps looking for another match.
		/// </summary>
		protected override bool ProcessMnemonic(char charCode)
		{
			if (label.UseMnemonic &&
				Control.IsMnemonic(charCode, label.Text) &&
				Control.CanSelect &&
				!IsThisControlTheActiveControl())
			{
				return base.ProcessMnemonic(charCode);
			}
			else
			{
				return false;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Each resize recomputes the inner control's width so that it follows the container.
			LayoutControls();
		}

		/// <summary>
		/// Sets only the inner control's width and keeps its height. When HasPaddingForErrorIcon is
		/// true, 20 pixels are reserved on the right. Example: in a 200-wide control with Top, the
		/// control gets 180. With Left and a 60-pixel label it gets 120. With FixedControlSize 100
		/// and Left, the control sits at x = 80 and the label is 80 wide.
		/// </summary>
		protected virtual void LayoutControls()
		{
			if (HasControlAssigned)
			{
				if (this._fixedControlSize != 0)
				{
					_control.Size = new Size(_fixedControlSize, _control.Height);
                    // For Top with a fixed size, only the width changes and the control keeps its
                    // location.
                    if (this.LabelPosition == LabelPosition.Left)
                    {
                        _control.Location = new Point((HasPaddingForErrorIcon ? Size.Width - ValidationIconRightPadding : Size.Width) - 
                        this.FixedControlSize, 0);
                        label.Size = new Size(Size.Width - _control.Size.Width - (HasPaddingForErrorIcon ? ValidationIconRightPadding : 0), Height);
                    }
				}
				else
				{
					_control.Size =
						new Size(
							(HasPaddingForErrorIcon ? Size.Width - ValidationIconRightPadding : Size.Width) -
                            (LabelPosition == LabelPosition.Left	? label.Size.Width : 0), _control.Height);
				}
			}
		}

		/// <summary>
		/// Marks the parent BrariVanForm dirty unless CausesDirty is false.
		/// </summary>
		protected void OnControlDirtied()
		{
			if (_causesDirty)
				DirtyParentForm();
		}

		#endregion

		#region button press set form dirty
		/// <summary>
		/// Sets DirtyFlag on form to true if BrariVan Form type
		/// </summary>
		private void DirtyParentForm()
		{
			// ParentForm is the form that contains this control; a form that is not a BrariVanForm
			// is ignored.
			BrariVanForm _parentForm = ParentForm as BrariVanForm;
			
			if (_parentForm != null)
			{
				_parentForm.IsDirty = true;
			}
		}
		#endregion

        private bool _allowDynamicAccelerator = true;

        #region constructor and destructor

        public BrariVanLabeledControl()
        {
            InitializeComponent();
                			
			// Double buffering for increased performance
			// this prevents a lot of flickering that normally 
			// is seen due to the normal process of repainting a control depicted in the UI
			// This pattern calls for it to first erase the existing image (first repaint)
			// then it adds the image that should be there (second repaint)
			// This improves the performance of all shared DX form and controls that derrive from 
			// BrariVanLabeledControl or utilizes the base class
			this.DoubleBuffered = true;
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

        #region Designer generated code

		IContainer components;
		private System.Windows.Forms.Label label;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			label = new System.Windows.Forms.Label();
			SuspendLayout();
			// 
			// label
			// 
			label.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
										| AnchorStyles.Right)));
			label.Location = new System.Drawing.Point(0, 0);
			label.Margin = new Padding(0, 0, 0, 2);
			label.Name = "label";
			label.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			label.AutoSize = true;
			label.Size = new System.Drawing.Size(200, 13);
			label.TabIndex = 0;
			// 
			// LabeledControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(label);
			Margin = new Padding(0);
			Name = "BrariVanLabeledControl";
			Size = new System.Drawing.Size(200, 35);
			Load += new System.EventHandler(LabeledControl_Load);
			ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// In design mode, text that starts with this control's name, compared without regard to
		/// case, is cleared. Layout is then requested with the inner control as the affected
		/// control and the now-empty Text as the property name.
		/// </summary>
		private void LabeledControl_Load(object sender, EventArgs e)
		{
			if (DesignMode && Text.ToLower().StartsWith(Name.ToLower()))
			{
				Text = "";
				PerformLayout(Control, Text);
			}
		}

		#region Version1 to Version1.1 backward compatibility properties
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

		#region Private Methods

		/// <summary>
		/// Read once, when the class is initialized, and reused by every resize.
		/// </summary>
		private static readonly bool Is64BitOperatingSystem = Environment.Is64BitOperatingSystem;

		/// <summary>
		/// Runs the base SizeChanged handling; OnSizeChanged calls it either directly or through
		/// BeginInvoke.
		/// </summary>
		private void ah(EventArgs a)
		{
			base.OnSizeChanged(a);
		}

		/// <summary>
		/// Hides the inherited DataBindings. Once an inner control is assigned, bindings go to the
		/// inner control's collection; before that they stay on this wrapper's own collection. Code
		/// that reaches this object through a Control reference gets the inherited collection.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ParenthesizePropertyName(true)]
		public System.Windows.Forms.ControlBindingsCollection DataBindings
		{
			get
			{
				if (HasControlAssigned)
				{
					return Control.DataBindings;
				}//if

				return base.DataBindings;
			}
		}

		#endregion

		/// <summary>
		/// At run time, setting true appends the localized marker unless the text already ends with
		/// it, for example "Name:" becomes "Name:*". Setting false strips the marker only after a
		/// true-to-false change. Design mode leaves the text unchanged. Assigning Caption later
		/// replaces the text and drops the marker while IsRequired stays true.
		/// </summary>
		[DefaultValue(false)]
		[Browsable(false)]
		public bool IsRequired
		{
			get { return _isRequired; }
			set
			{
				bool wasRequired = _isRequired;
				_isRequired = value;
				//Dont add the required to design-mode controls so that they keep the default text.
				if (!DesignMode && _isRequired && !label.Text.EndsWith(LocalizedValidationLabel, StringComparison.Ordinal))
				{
					label.Text = label.Text + LocalizedValidationLabel;
				}
				else if (!DesignMode && !_isRequired && wasRequired && label.Text.EndsWith(LocalizedValidationLabel, StringComparison.Ordinal))
				{
					label.Text = label.Text.Substring(0, label.Text.Length - LocalizedValidationLabel.Length);
				}
			}
		}

		[Category("Behavior")]
		[DefaultValue(true)]
		public bool AllowDynamicAccelerator
		{
			get { return _allowDynamicAccelerator; }
			set { _allowDynamicAccelerator = value; }
        }

		/// <summary>
		/// Pixels reserved at the right edge by LayoutControls when HasPaddingForErrorIcon is true.
		/// </summary>
		public const int ValidationIconRightPadding = 20;
		public const int DefaultErrorIconPadding = 2;
        /// <summary>
        /// Localizer ids and fallback strings for the colon pattern and the required marker; see
        /// ColonFormatter and LocalizedValidationLabel.
        /// </summary>
        public const int ColonFormatterMetadataId = 5168;
        public const string DefaultColonFormatterString = "{0}:";

        public const int RequiredStarMetadataId = 316;
        public const string DefaultRequiredStar = "*";

		/// <summary>
		/// Read only while Caption is being set, so a later change does not reformat the current
		/// text.
		/// </summary>
		private bool _applyColon;
		[Browsable(false)]
		[DefaultValue(false)]
		public bool ApplyColon 
		{
			get { return _applyColon; }
			set { _applyColon = value; }
		}

        /// <summary>
        /// Read by OnControlDirtied and exposed as CausesDirty.
        /// </summary>
        private bool _causesDirty = true;
    }
}
#endregion
