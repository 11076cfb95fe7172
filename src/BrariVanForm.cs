using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

using BrariVan.Application.Framework.AOM;
using BrariVan.Core.BOM.Metadata;
using BrariVan.Core.Localization;
using BrariVan.Core.Security;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;
using BrariVan.Utility.Common.Logging;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// Base form of the application.
	/// Implements an interface
	/// IMetadataContainable - provides in code an explicit
	/// mechanism of setting and retrieving metadataIds of the
	/// winform components inserted in the designer.
	/// </summary>
	[DefaultProperty("MetadataIds")]
	public partial class BrariVanForm : Form, IMetadataContainable
	{
		private MetadataCollection _metadataIds = new MetadataCollection();
		private int _formMetadataId = -1;

		public const int EmptyHelpContextId = -1;
		private const int CascadeUpdateMessageId = 730;
		private const int CascadeUpdateCaptionId = 729;
		private const int SaveWithWarningsMessageId = 749;
		private const int SaveWithWarningsCaptionId = 748;

		protected const string TextBindingName = "Text";

		private int _saveChangesDialogCaptionMetadataID = 383;
		private int _saveChangesDialogMessageMetadataID = 384;
		private const int DefaultSaveChangesDialogCaptionMetadataID = 383;
		private const int DefaultSaveChangesDialogMessageMetadataID = 384;

		private bool _allowMetadataEdit = true;

		/// <summary>
		/// Occurs when a help request needs to be handled by the application.
		/// </summary>
		public static event EventHandler<ApplicationHelpRequestedEventArgs> ApplicationHelpRequested;
		public static event EventHandler FormActivated;

		private const string _keyNotFoundMessage
            = "No resource key found for type {0} in metada ID = '{1}'";

		// For form conversation management
		protected FormConversationManager _formConversationManager;

		private List<BindingSource> _bindingSources;
		private bool _readonly;
		private bool _isInitialized;
		private bool _enableMetadataPanel;
		private bool _isDirty;
        private int _helpContextId = EmptyHelpContextId;
		private bool _isUpdateCascadable;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		private ILocalizer _localizer;

		public event EventHandler ValidationFailed;
		public event EventHandler Initialized;

		private ControlEventHandler _controlAddedToChild;
		private ControlEventHandler _controlRemovedFromChild;
		private AutomaticMnemonics _automaticMnemonics;
		private IMetadataLinkable _activeMetadataControl;

        public bool IsInitialized
        {
            get { return _isInitialized; }
            private set
            {
                _isInitialized = value; 
                if(_isInitialized)
                {
                    OnInitialized();
                }
            }
        }

		[Description("Setting this value will prevent the Metadata Editor from popping up on this form.")]
        [Browsable(true)]
		[Category("Behavior")]
		[DefaultValue(true)]
		public bool AllowMetadataEdit
		{
			get
			{
				return _allowMetadataEdit;
			}
			set
			{
				_allowMetadataEdit = value;
			}
		}

		[DefaultValue(false)]
		[Description("Setting this value will prevent the Metadata Editor from displaying anything but the caption editor.")]
		[Category("Behavior")]
		[Browsable(true)]
		public bool EnableMetadataPanel
		{
			get
			{
				return _enableMetadataPanel;
			}
			set
			{
				_enableMetadataPanel = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsDirty
		{
			get { return _isDirty; } 
			set { _isDirty = value; }
		}

		[Browsable(true)]
		[Category("Behavior")]
		[DefaultValue(EmptyHelpContextId)]
		[Description("This is the context sensitive help map id for form level help.")]
		public virtual int HelpContextId
		{
			get { return _helpContextId; }
			set
			{ 
				_helpContextId = value; 
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ErrorProvider ErrorProvider
		{
			get { return errorProvider; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal ErrorProvider WarningProvider
		{
			get { return warningProvider; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal ErrorProvider InfoProvider
		{
			get { return infoProvider; }
		}

		[Description("If true, the user may choose for updates to cascade to other related objects.")]
		[Category("Behavior")]
		[Browsable(true)]
		[DefaultValue(false)]
		public bool IsUpdateCascadable
		{
			get { return _isUpdateCascadable; }
			set { _isUpdateCascadable = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DBSession DBSession
		{
			get { return _formConversationManager.DbSession; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEditableObject EditableObject
		{
			get { return _formConversationManager.EditableObject; }
		}

		[Description("Metadata Id association for this Form. It loads the Form's title.")]
		[Category("Metadata")]
		public int FormMetadataId
		{
			get { return _formMetadataId; }
			set { _formMetadataId = value; }
		}

		[ReadOnly(true)]
		[Browsable(false)]
		public ILocalizer Localizer
		{
			get
			{
				if (_localizer == null)
				{
					// This is done to resolve non threadsafe issues when we have 
					// multiple with delegated forms, if we don't create a localizer here, 
					// the first access will be the date picker a single global date picker control.
					_localizer = Localization.GetDefaultLocalizer();
				}
				return _localizer;
			}
		}

        protected virtual string ValidationErrorMessage
        {
            get
            {
                return Localizer.GetLabelLocalized(620);
            }
        }

        protected List<BindingSource> BindingSources
		{
			get
			{
				if (_bindingSources == null)
				{
					_bindingSources = new List<BindingSource>();
					foreach (Component component in components.Components)
					{
						if (component is BindingSource)
						{
							_bindingSources.Add(component as BindingSource);
						}
					}
				}

				return _bindingSources;
			}
		}

		private ControlEventHandler ControlAddedToChild
		{
			get
			{
				if (_controlAddedToChild == null)
				{
					_controlAddedToChild = new ControlEventHandler(OnControlAddedToChildControl);
				}

				return _controlAddedToChild;
			}
		}

		private ControlEventHandler ControlRemovedFromChild
		{
			get
			{
				if (_controlRemovedFromChild == null)
				{
					_controlRemovedFromChild = new ControlEventHandler(OnControlRemovedFromChildControl);
				}

				return _controlRemovedFromChild;
			}
		}

		protected virtual ErrorCode SaveErrorCode
		{
			get { return AddInErrorCode.UnexpectedErrorSavingForm; }
		}

		protected virtual ErrorCode CloseErrorCode
		{
			get { return ErrorCode.UnknownError; }
		}

		#region Sub Class Properties

		public bool ReadOnly
		{
			get { return _readonly; }
			protected set { _readonly = value; }
		}

		public AutomaticMnemonics AutomaticMnemonics
		{
			get
			{
				if (_automaticMnemonics == null)
				{
					_automaticMnemonics = new AutomaticMnemonics(MetadataIds);
				}
				return _automaticMnemonics;
			}
		}

		[Browsable(false)]
		protected int SaveChangesDialogCaptionMetadataID
		{
			get { return _saveChangesDialogCaptionMetadataID; }
			set { _saveChangesDialogCaptionMetadataID = value; }
		}

		[Browsable(false)]
		protected int SaveChangesDialogMessageMetadataID
		{
			get { return _saveChangesDialogMessageMetadataID; }
			set { _saveChangesDialogMessageMetadataID = value; }
		}

		[ReadOnly(true)]
		[Browsable(false)]
		public virtual string Label
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		[Browsable(false)]
		[ReadOnly(true)]
		public virtual string Mask
		{
			get { return "Undefined"; }
			set { /* Abstract Masks cannot be set */ }
		}

		[ReadOnly(true)]
		[Browsable(false)]
		public virtual string DataType
		{
			get { return "Undefined"; }
			set { /* Abstract Masks cannot be set*/ }
		}

		[ReadOnly(true)]
		[Browsable(false)]
		public virtual string DefaultValue
		{
			get { return "Undefined"; }
			set { /* Default Value Cannot be Set*/ }
		}

		[Browsable(false)]
		[ReadOnly(true)]
		public virtual int MaxFieldLength
		{
			get { return -1; }
			set { }
		}

		/// <summary>
		/// This is ToolTip message for Form Level
		/// </summary>
		/// <param name="toolTipText"></param>
		public virtual void SetToolTip(string toolTipText)        {
		}

		public void SetToolTip(Control control, int tooltipMetadataId)
		{
			string tooltipText = Localizer[tooltipMetadataId];
			SetToolTip(control, tooltipText);
		}

		public void SetToolTip(Control control, string tooltipText)
		{
			if (control is BrariVanLabeledControl)
			{
				BrariVanLabeledControl brarivanControl = control as BrariVanLabeledControl;
				toolTip.SetToolTip(brarivanControl.Control, tooltipText);
			}
			else
			{
				toolTip.SetToolTip(control, tooltipText);
			}
		}

		public string GetToolTip(Control control)
		{
			string ret  = "";
			if (control is BrariVanLabeledControl)
			{
				BrariVanLabeledControl brarivanControl = control as BrariVanLabeledControl;
				 ret = toolTip.GetToolTip(brarivanControl.Control);
			}
			else
			{
				ret = toolTip.GetToolTip(control);
			}
			return ret;
		}

		/// <summary>
		/// This is the Help message for Form Level
		/// </summary>
		/// <param name="helpText"></param>
		public virtual void SetHelp(string helpText)
		{
		}


		#endregion Sub Class Properties

		public BrariVanForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Icon = Properties.Resources.BrariVanLogo;

			errorProvider.Icon = Properties.Resources.Error;
			warningProvider.Icon = Properties.Resources.Warning;
			infoProvider.Icon = Properties.Resources.Info;

            // Turned on so forms will not flicker whenever they are updated. This is now the default,
            //  the form designer can override this if necessary.
            this.DoubleBuffered = true;
            
            // Close all forms when the application is exiting.
            AOM.TDE.ApplicationExiting += new EventHandler<CancelableEventArgs>(TDE_ApplicationExiting);
		}

		void TDE_ApplicationExiting(object sender, CancelableEventArgs e)
		{
            if (e.Cancel || this is IConsoleWindow || this is IEditor)
				return;
			if (!e.Cancel)
				Close();
		}

		public BrariVanForm(IEditableObject editableObject, 
							EditableObjectChangeType editableObjectChangeType)
				: this()
		{
			_formConversationManager = new FormConversationManager(this,
					editableObject, 
					editableObjectChangeType);
		}

		public BrariVanForm(IEditableObject editableObject, DBSession dbSession)
			: this()
		{
			_formConversationManager = new FormConversationManager(this, editableObject, dbSession);
		}

		/// <summary>
		/// Displays an error icon on a control and sets the error message
		/// that will be displayed when the user hovers over the icon.
		/// </summary>
		/// <param name="control">
		/// 	The control associated with the error.
		/// </param>
		/// <param name="errorMessage">
		/// 	The error message to display when the user hovers over the error icon.
		/// </param>
		/// <exception cref="ArgumentNullException">errorMessage is a null reference (Nothing in Visual Basic).</exception>
		public void SetError(Control control, string errorMessage)
		{
			// Use default error icon padding for label controls and other controls
			// that automatically include padding for the error icon.
			SetError(control, errorMessage, 2);
		}

		private void SetError(Control control, string errorMessage, int errorIconPadding)
		{
			errorProvider.SetIconPadding(control, errorIconPadding);
			errorProvider.SetError(control, errorMessage);
		}

		/// <summary>
		/// Displays an error icon on a BrariVanLabeledControl and sets the error message
		/// that will be displayed when the user hovers over the icon. The BrariVanLabeledControl
		/// adds some padding for the error icon by default, so we want the error icon
		/// to be displayed right next to the inner control instead.
		/// </summary>
		/// <param name="brariVanLabeledControl">
		/// 	The BrariVanLabeledControl associated with the error.
		/// </param>
		/// <param name="errorMessage">
		/// 	The error message to display when the user hovers over the error icon.
		/// </param>
		/// <exception cref="ArgumentNullException">errorMessage is a null reference (Nothing in Visual Basic).</exception>
		public void SetError(BrariVanLabeledControl brariVanLabeledControl, string errorMessage)
		{
			Control innerControl = brariVanLabeledControl.Control;
			SetError(innerControl, errorMessage, brariVanLabeledControl.ErrorIconPadding);
		}

		public virtual void NotifyEditableObjectChanged(EditableObjectChangeType editableObjectChangeType)
		{
		}

        /// <summary>
        /// Persist the changes the form has made to the associated editableObject.
        /// </summary>
        public virtual void Persist()
        {
        }

		public void ApplyMetadata(MetadataCollection controls, int id, bool refreshMetadata)
		{
			foreach (Metadata metadata in controls)
			{
				this.SetMetadataId((IComponent)metadata.ThisComponent, id);
				ApplyMetadata(metadata, refreshMetadata);
			}
		}

		public void ApplyMetadata(IComponent component, int id)
		{
			this.SetMetadataId(component, id);
			MetadataCollection metadataToApply = this.MetadataIds[component];
			ApplyMetadata(metadataToApply);
		}

		public virtual bool ShouldPromptToSave(bool shouldAlwaysPromptToSaveNew)
		{
			bool shouldPromptToSave = false;

			if (_formConversationManager != null && !ReadOnly)
			{
				if (shouldAlwaysPromptToSaveNew && 
					_formConversationManager.EditableObjectChangeType == EditableObjectChangeType.Created)
				{
					shouldPromptToSave = true;
				}
				else
				{
					shouldPromptToSave = 
						_formConversationManager.IsTransactionOwner && 
						(_formConversationManager.IsDirty() || _isDirty);
				}	
			}

			return shouldPromptToSave;
		}

		#region IMetadataContainer Members

		[Category("Metadata")]
		[Description("Metadata Id associations for all the controls on the Form.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MetadataCollection MetadataIds
		{
			get { return _metadataIds; }
		}

		public int GetMetadataId(IComponent component)
		{
			// return the metadataid assciated with the component.
			return MetadataIds.GetMetadataId(component);
		}

		public bool SetMetadataId(IComponent component, int id)
		{
			return MetadataHelper.SetMetadataId(this.Controls, components.Components, MetadataIds, component, id, ControlAddedToChild, ControlRemovedFromChild);
		}

		public bool SetMetadataId(string componentName, int id)
		{
			return MetadataHelper.SetMetadataId(this.Controls, components.Components, MetadataIds, componentName, id, ControlAddedToChild, ControlRemovedFromChild);
		}

		#endregion

		public void AutomaticallyAssignUniqueMnemonics(AutomaticMnemonics formMnemonics)
		{

		}

		public void AutomaticallyAssignReusableMnemonics(AutomaticMnemonics formMnemonics)
		{

		}

		public void RefreshMetadata()
		{
			this.ApplyMetadata();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
            
            // Close all forms when the application is exiting.
            AOM.TDE.ApplicationExiting -= new EventHandler<CancelableEventArgs>(TDE_ApplicationExiting);

			if (this._formConversationManager != null)
			{
				this._formConversationManager.Cancel();
				this._formConversationManager.Dispose();
			}
			ValidatorManager.UnRegister(this);

			if (SpellChecker.Active != null)
				SpellChecker.Active.RemoveSpellAsITypeSupportFrom(this);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			try
			{
				// Dialog boxes that are not set to modal can still fire the OnFormClosing event.
				// We get around this by resetting the cancel value to false for non modal forms.
				if(!Modal)
				{
					e.Cancel = false;
				}

				base.OnFormClosing(e);

				if (e.Cancel)
					return;

				if (ShouldPromptToSave(false))
				{
					PromptToSave(e);
				}
				else
				{
					e.Cancel = false;
				}
			}
			catch (BaseException baseException)
			{
				e.Cancel = true;
				AOM.TDE.ShowErrorDialog(baseException);
			}
			catch (Exception exception)
			{
				e.Cancel = true;
				AOM.TDE.ShowErrorDialog(new ApplicationErrorException(exception, CloseErrorCode));
			}
		}

		protected void PromptToSave(FormClosingEventArgs e)
		{
            // This ensures that if a form is closed without prompting, the form
            // remains in focus and that the prompt will be displayed.
            this.BringToFront();

			DialogResult result = TDE.ShowDialog(
				Localizer.GetLabelLocalized(SaveChangesDialogMessageMetadataID), 
				Localizer.GetLabelLocalized(SaveChangesDialogCaptionMetadataID),
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Exclamation);

			switch (result)
			{
				case DialogResult.Yes:
					if (Save())
					{
						e.Cancel = false;
						DialogResult = DialogResult.OK;
					}
					else
					{
						e.Cancel = true;
						DialogResult = DialogResult.None;
					}
					break;
				case DialogResult.No:
					e.Cancel = false;
					Cancel();
					break;
				case DialogResult.Cancel:
					e.Cancel = true;
					DialogResult = DialogResult.None;
					break;
			}
		}

		/// <summary>
		/// Save is responsible for
		/// 1) Calling IsValid that returns true if all the controls on the form
		///     have been validated.
		/// 2) Save changes in DataSet  to database if form is valid.
		/// </summary>
		/// <returns>A flag indicating if the form was saved.</returns>
		public virtual bool Save()
		{
			if (ReadOnly)
				return false;

			try
			{
				bool saved = false;
				if (SpellChecker.CheckOnSave)
					CheckSpelling();
				if (IsFormValid())
				{
					if (!ValidatorManager.FormHasWarnings(this) || ShouldIgnoreWarnings())
					{
						if (_formConversationManager != null)
						{
							_formConversationManager.Update();
						}
						saved = true;
						_isDirty = false;
					}
				}
				else
				{
					OnValidationFailed();
					this.ShowValidationErrorDialog();
				}

				return saved;
			}
			catch (Exception exception)
			{
				throw new ApplicationErrorException(exception, SaveErrorCode);
			}
		}

		private bool ShouldIgnoreWarnings()
		{
			bool shouldIgnore = false;
			string message = Localizer[SaveWithWarningsMessageId];
			string caption = Localizer[SaveWithWarningsCaptionId];
			DialogResult result = TDE.ShowDialog(message,
				caption, 
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Exclamation);
			shouldIgnore = result == DialogResult.Yes;

			return  shouldIgnore;
		}

		protected void Cancel()
		{
			if (_formConversationManager != null)
			{
				_formConversationManager.Cancel();
			}

			_isDirty = false;
		}

		protected void Help()
		{
			if (ApplicationHelpRequested != null)
			{
				ApplicationHelpRequestedEventArgs args = new ApplicationHelpRequestedEventArgs(HelpContextId);
				ApplicationHelpRequested(this, args);
			} 
		}

        // this overload is so that a winform form can call help without having to refer to help. ( best practice )
		public void Help(int helpContextId) 
		{
			if (ApplicationHelpRequested != null)
			{
                ApplicationHelpRequestedEventArgs args = new ApplicationHelpRequestedEventArgs(helpContextId);
				ApplicationHelpRequested(this, args);
			} 
		}

		/// <summary>
		/// Help related to BrariVan (as opposed to the current BrariVanForm)
		/// </summary>
		protected void BrariVanHelp()
		{
			if (ApplicationHelpRequested != null)
			{
                ApplicationHelpRequestedEventArgs args = new ApplicationHelpRequestedEventArgs(EmptyHelpContextId);
				ApplicationHelpRequested(this, args);
			}
		}

		protected virtual bool IsFormValid()
		{
			bool isValid = 
				Validate() &&
				ValidateChildren();

			return isValid;
		}

		protected void Initialize()
		{
			//Adding Support for XP on Windows XP now that we are supporting Windows 2000.
			//This ensures the XP style look introduced in Windows XP will only be set on Windows XP Computers.
			DevExpress.LookAndFeel.UserLookAndFeel.Default.UseWindowsXPTheme = true;
			DevExpress.LookAndFeel.UserLookAndFeel.Default.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
	

			PreApplyMetadata();

			ApplyMetadata();

			PostApplyMetadata();

			PreBindFormToData();

			BindFormToData();

			PostBindFormToData();

            IsInitialized = true;

			this._isDirty = false;
		}

        protected virtual void OnInitialized()
        {
            if(Initialized != null)
            {
                Initialized(this, EventArgs.Empty);
            }
        }

		private void SetupSpellChecking()
		{
			if (SpellChecker.Active != null)
			{
				Keyoti.RapidSpell.IAYTTextBox[] aytTextBoxes = null;
				
				ArrayList aytList = RemoveReadOnlyControls(new ArrayList(AsYouTypeControlsToSpellCheck));
				if (aytList.Count > 0)
				{
					aytTextBoxes = new Keyoti.RapidSpell.IAYTTextBox[aytList.Count];
					aytList.CopyTo(aytTextBoxes);
				}
				
				SpellChecker.Active.AddSpellAsITypeSupportTo(aytTextBoxes);
			}
		}

		protected void ApplyMetadata()
		{
			// Form Text.
			if (FormMetadataId != -1) 
			{
				this.Text = Localizer.GetLabelLocalized(FormMetadataId);
			}

			ApplyMetadata(MetadataIds);
		}

		protected virtual void PreApplyMetadata()
		{
		}

		protected virtual void PostApplyMetadata()
		{
		}

		protected virtual void BindFormToData()
		{
		}

		protected virtual void PreBindFormToData()
		{
		}

		protected virtual void PostBindFormToData()
		{
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			RaiseFormActivated();
		}

		protected virtual void RaiseFormActivated()
		{
			if (FormActivated != null)
			{
				FormActivated(this, EventArgs.Empty);
			}
		}

		protected virtual void OnValidationFailed()
		{
			if (ValidationFailed != null)
			{
				ValidationFailed(this, EventArgs.Empty);
			}
		}

		// Cannot use Form_Load, as not all Form_Load have been sequenced on the 
		// call stack when loading a form.
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!DesignMode)
			{
				Initialize();
				SetControlsReadOnly(this);
				SetupSpellChecking();
				SystemUtility.FlushMemory();
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			SystemUtility.FlushMemory(); // in case of OOM error, let's give it some memory back to click a button
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);

			MetadataHelper.AddComponentToMetadataIds(e.Control, MetadataIds, ControlAddedToChild, ControlRemovedFromChild);
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);

			MetadataHelper.RemoveMetadataIdForComponent(e.Control, MetadataIds);
		}

		protected void OnControlAddedToChildControl(object sender, ControlEventArgs e)
		{
			MetadataHelper.AddComponentToMetadataIds(e.Control, MetadataIds, ControlAddedToChild, ControlRemovedFromChild);
			SetControlsReadOnly(e.Control);
		}

		protected void OnControlRemovedFromChildControl(object sender, ControlEventArgs e)
		{
			MetadataHelper.RemoveMetadataIdForComponent(e.Control, MetadataIds);
		}

		protected void EnsureValueIsInList(System.Collections.IList list, object value)
		{
			ListUtility.EnsureValueIsInList(list, value);
		}

		/// <summary>
		/// This overload is necessary since <see cref="BindingSource"/> no longer implements IList.
		/// </summary>
		protected void EnsureValueIsInList(System.Windows.Forms.BindingSource list, object value)
		{
			ListUtility.EnsureValueIsInList(list, value);
		}

		/// <summary>
		/// Persistant object can be automatically cascaded to related
		/// entities if true, confirmation is requested from the user
		/// </summary>
		protected bool ShouldUpdateCascade()
		{
			bool cascade = false;
			if (_isUpdateCascadable && _formConversationManager.EditableObjectChangeType == EditableObjectChangeType.Updated)
			{
				string message = Localizer[CascadeUpdateMessageId];
				string caption = Localizer[CascadeUpdateCaptionId];
				DialogResult result = TDE.ShowDialog(message, caption,  MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
				cascade = result == DialogResult.Yes;
			}

			return cascade;
		}

		#region IHasBrariVanMetadata Implementation

		/// <summary>
		/// This method justs applies the metadataids to the control, irrespective
		/// 0 -- it fetches the data from metadatanumber or from the control directly
		/// 1 -- it creates and adds a validator control to the existing one.
		/// 2 -- it sets the controls value according to the DataType and MaxLen.
		/// </summary>
		/// <param name="metadatas"></param>
		public void ApplyMetadata(MetadataCollection metadatas)
		{
			RecursivelyApplyMetadata(metadatas);
			AutomaticMnemonics.AutomaticallyAssignMnemonics();
		}

		private void RecursivelyApplyMetadata(MetadataCollection metadatas)
		{
			MetadataContainer container;
			foreach (Metadata metadata in metadatas)
			{
				ApplyMetadata(metadata);
				container = metadata as MetadataContainer;
				if (container != null)
				{
					container.BeginApplyMetadata();
					try
					{
						RecursivelyApplyMetadata(container.MetadataIds);
					} finally
					{
						container.EndApplyMetadata();
					}
				}
			}
		}

		private void ApplyMetadata(Metadata metadata)
		{
			ApplyMetadata(metadata, false);
		}

		/// <summary>
		/// Added refreshMetadata parameter to prevent the metadata editor from adding extra 
		/// validators to a control during refresh, the call that adds the extra validator is:
		/// ValidatorManager.Register(validatorControl, this);
		/// </summary>
		/// <param name="metadata"></param>
		/// <param name="refreshMetadata"></param>
		public void ApplyMetadata(Metadata metadata, bool refreshMetadata)
		{
			if (metadata is IMetadataLinkableOnDesigner)
			{
				if ((metadata.ThisComponent as IMetadataLinkable) == null)
				{
					return;
				}
				IMetadataLinkableOnDesigner metadataLinkableControl = (IMetadataLinkableOnDesigner)metadata;
				if (metadataLinkableControl.Id != -1)
				{
					BrariVanLabeledControl brarivanLabelControl = metadata.ThisComponent as BrariVanLabeledControl;
					Control control = metadata.ThisComponent as Control;
					LocalizedMetadata localizedMetadata = Localizer.GetLocalizedMetadata(metadataLinkableControl.Id);

					IMetadataLinkable interfaceControl = (IMetadataLinkable) metadata.ThisComponent;
					if(brarivanLabelControl != null)
					{
						brarivanLabelControl.ApplyColon = true;
					}
					interfaceControl.Label = localizedMetadata.Label;
					if(brarivanLabelControl != null)
					{
						brarivanLabelControl.ApplyColon = false;
					}

					interfaceControl.AccessibleDefaultActionDescription = localizedMetadata.AccessibleDefaultActionDescription;
					interfaceControl.AccessibleName = localizedMetadata.AccessibleName;
					interfaceControl.Mask = localizedMetadata.Mask;
					if(control != null)
					{
						helpProvider.SetHelpString(control, localizedMetadata.Help);
					}
					string tooltip = localizedMetadata.Tooltip;
					if (control != null)
					{
						if(brarivanLabelControl != null)
						{
							toolTip.SetToolTip(brarivanLabelControl.Control, tooltip);
						}
						else
						{	
							toolTip.SetToolTip(control, tooltip);
						}
					}
					else
					{
						interfaceControl.SetToolTip(tooltip);
					}
					interfaceControl.AccessibleDescription = tooltip;

					if (localizedMetadata.Metadata.DefaultValue != null && 
						_formConversationManager != null &&
						_formConversationManager.EditableObjectChangeType == EditableObjectChangeType.Created)
					{
						interfaceControl.DefaultValue = localizedMetadata.Metadata.DefaultValue;
					}

					if(localizedMetadata.Metadata.MaxFieldLength != null)
					{
						interfaceControl.MaxFieldLength = localizedMetadata.Metadata.MaxFieldLength.Value;
					}	

					if(control != null)
					{
						if (refreshMetadata && brarivanLabelControl != null)
						{
							// remove exisiting validators on a control and 
							// ensure metadata is applied again
							RemoveControlValidators(brarivanLabelControl);
						}

						foreach (Validation validation in localizedMetadata.Metadata.Validations)
						{
							BaseValidator validatorControl = this.CreateValidatorControl(
								validation, 
								localizedMetadata.Metadata.ValidationDataType, 
								localizedMetadata.Label, 
								control
								);

							if (validatorControl != null)
							{
								ValidatorManager.Register(validatorControl, this);
								if(metadata.ThisComponent is BrariVanLabeledControl)
								{
									// when assigning a validator to a BrariVanLabel control the 
									// ControlToValidate & ControlToValidateContainer should be the innerControl
									validatorControl.ControlToValidate = brarivanLabelControl.Control;
									validatorControl.SetIconAlignment(brarivanLabelControl.ErrorIconAlignment);

									// Assign the padding display. 
									validatorControl.SetIconPadding(brarivanLabelControl.ErrorIconPadding);
								}
								else
								{
									validatorControl.ControlToValidate = control;
								}
							}
							
							IRequireCapable controlToRequire = metadata.ThisComponent as IRequireCapable;
							if (validatorControl is RequiredFieldValidator && controlToRequire != null)
							{

								RequiredWhenListNotEmptyValidator requiredWhenListNotEmptyValidator = validatorControl as RequiredWhenListNotEmptyValidator;

								IListControl controlToValidate = validatorControl.ControlToValidate as IListControl;
								if (controlToValidate == null || controlToValidate.ItemCount > 1 || requiredWhenListNotEmptyValidator== null || requiredWhenListNotEmptyValidator == null)
								{
									controlToRequire.IsRequired = true;
								}
							}
						}

						if (refreshMetadata && brarivanLabelControl != null)
						{
							// after applying the metadata the ErrorProvider is not updated with
							// validation so we call this to validate the current control.
							brarivanLabelControl.Validate();
						}
					}
				}
			}
		}

		private void RemoveControlValidators(BrariVanLabeledControl control)
		{
			// remove existing validators on the form
			ValidatorList validators = ValidatorManager.GetValidators(this);
			ValidatorList validatorsToRemove = new ValidatorList();

			Control controlToValidate;
			Control controlToValidateContainer;

			foreach (BaseValidator validator in validators)
			{
				if (validator is CustomValidator)
				{
					continue;
				}

				controlToValidate = validator.ControlToValidate;
				controlToValidateContainer = validator.ControlToValidateContainer;
				if (controlToValidate is BrariVanLabeledControl)
				{
					controlToValidateContainer = controlToValidate;
				}

				if (controlToValidateContainer == control)
				{
					validatorsToRemove.Add(validator);
				}
			}

			foreach (BaseValidator validator in validatorsToRemove)
			{
				ValidatorManager.UnRegister(validator, this);
			}
		}

		protected string GetTranslation(string key, string keyType, int metadataId)
		{
			if (ValueUtility.IsEmptyOrNullString(key))
			{
				Log.Warn(_keyNotFoundMessage, keyType, metadataId);
				return "";
			}

			string translation = this.Localizer.GetResourceString(key);
			if (ValueUtility.IsEmptyOrNullString(translation))
			{
				return key;
			}
			else
			{
				return translation;
			}
		}

		/// <summary>
		/// Creates Validator Controls based on the metadatanumber and type of the control.
		/// 1 -- It fetches the validations based on the metadatanumber.
		///		 It fetches the minimumlength, maximum length data and 
		///		 fetches the mask if provided.
		///	2 -- ti creates appropriate validation control based on the metadatanumber.
		/// </summary>
		/// <param name="validation">The metadata number of the associated control.</param>
		/// <param name="dataType"></param>
		/// <param name="controlLabel"></param>
		/// <param name="controlToValidate">The control to validate.</param>
		/// <returns></returns>
		protected virtual BaseValidator CreateValidatorControl(Validation validation, ValidationDataType dataType, string controlLabel, Control controlToValidate)
		{

			if(validation is RangeValidation)
			{
				RangeValidation rangeValidation = (RangeValidation) validation;
				
				string rangeValidationErrorMessage = "No entry for error text in Metadata tables";
				if (rangeValidation.ErrorKey != null)
				{
					rangeValidationErrorMessage = string.Format(
						CultureInfo.CurrentCulture,
						GetTranslation(rangeValidation.ErrorKey, "Range Validation Error", rangeValidation.Id), 
						rangeValidation.MinValue,
						rangeValidation.MaxValue);
				}

				if(rangeValidation.MaxValue != null && rangeValidation.MinValue != null)
				{
					return new RangeValidator(this)
					{
						MaximumValue = rangeValidation.MaxValue,
						MinimumValue = rangeValidation.MinValue,
						ErrorMessage = rangeValidationErrorMessage,
						Type = dataType
					};
				}
			}

			else if (validation is RequiredWhenListNotEmptyValidation)
			{
				RequiredWhenListNotEmptyValidation reqValidation = (RequiredWhenListNotEmptyValidation) validation;
				if (reqValidation.IsScreenRequired != null && reqValidation.IsScreenRequired == true)
				{
					string requiredFieldValidatorErrorMessage = "No entry for error text in Metadata tables";
					if (reqValidation.ErrorKey != null)
					{
						requiredFieldValidatorErrorMessage = string.Format(
							CultureInfo.CurrentCulture,
							GetTranslation(reqValidation.ErrorKey, "Required Validation Error", reqValidation.Id),
							controlLabel);
					}

					return new RequiredWhenListNotEmptyValidator(this)
					{
						ErrorMessage = requiredFieldValidatorErrorMessage
					};
				}
			}
			else if (validation is RequiredValidation)
			{
				RequiredValidation reqValidation = (RequiredValidation) validation;
				if ( (reqValidation.IsServerRequired != null && reqValidation.IsServerRequired == true) ||
					 (reqValidation.IsScreenRequired != null && reqValidation.IsScreenRequired == true) )
				{
					string requiredFieldValidatorErrorMessage = "No entry for error text in Metadata tables";
					if (reqValidation.ErrorKey != null)
					{
						requiredFieldValidatorErrorMessage = string.Format(
							CultureInfo.CurrentCulture,
							GetTranslation(reqValidation.ErrorKey, "Required Validation Error", reqValidation.Id),
							controlLabel);
					}
					return new RequiredFieldValidator(this)
					{
						ErrorMessage = requiredFieldValidatorErrorMessage
					};
				}
			}
			else if (validation is RegularExpressionValidation)
			{
				RegularExpressionValidation regValidation = (RegularExpressionValidation) validation;
				if (regValidation.Key != null)
				{
					RegularExpressionValidator regValidator = new RegularExpressionValidator(this);
					string regularFieldValidationErrorMessage = "No entry for error text in Metadata tables";
					if (regValidation.ErrorKey != null)
					{
						regularFieldValidationErrorMessage = string.Format(
							CultureInfo.CurrentCulture,
							GetTranslation(regValidation.ErrorKey, "Regular Expression Validation Error", regValidation.Id),
							controlLabel);
					}

					regValidator.ValidationExpression = GetTranslation(regValidation.Key, "Regular Expression Validation Key", regValidation.Id);				
					regValidator.ErrorMessage = regularFieldValidationErrorMessage;

					return regValidator;
				}
			}
			else
			{
				Log.Warn(new MetadataException(MetadataErrorCode.InvalidValidationType, validation.GetType().FullName));
			}

			return null;
		}

		public virtual void ShowValidationErrorDialog()
		{
            TDE.ShowDialog(
                this.ValidationErrorMessage,
                Localizer.GetLabelLocalized(619),
				MessageBoxButtons.OK,
				MessageBoxIcon.Hand);
		}

		protected virtual void SetControlsReadOnly(Control parentControl)
		{
			foreach (Control control in parentControl.Controls)
			{
				SetControlsReadOnly(control);
			}

			if (parentControl is IReadOnlyCapable
				&& ((IReadOnlyCapable)parentControl).InheritReadOnly
				&& this.ReadOnly)
			{
				((IReadOnlyCapable)parentControl).ReadOnly = ReadOnly;
			}
		}

		/// <summary>
		/// Gets the active control on the form from the user's perspective.
		/// The form itself will keep track of the ActiveControl property
		/// while it is open.
		/// </summary>
		/// <returns></returns>
		private IMetadataLinkable GetActiveControl()
		{
			GetActiveControl(this);

			IMetadataLinkable activeControl = _activeMetadataControl;
			_activeMetadataControl = null;
			return activeControl;
		}

		/// <summary>
		/// Searches the winform from the user's perspective to find the active control.
		/// The simplest approach is to retrieve the Form.ActiveControl property but there
		/// are cases when we may need to search the control hierachy of these objects if
		/// they exist: ContainerControl, UserControl, UltraGridControl, ...
		/// </summary>
		/// <param name="parentControl">Route the call through all children.</param>
		/// <returns></returns>
		private Control GetActiveControl(Control parentControl)
		{
			if (parentControl == null)
				return null;

			if (parentControl is IMetadataLinkable)
			{
				_activeMetadataControl = (IMetadataLinkable)parentControl;
			}

			// Check if we have a sub control that contains an ActiveControl property.
			// We are doing this MSIL searching instead of direct casting to add resiliency
			// to the code. If I had to cast, a breaking change would be refactoring to remove
			// IMetadataLinkable... Using reflection allows for the parentContorl.ActiveControl
			// to decouple with the function.
			PropertyInfo activeControl = parentControl.GetType().GetProperty("ActiveControl");
			if (activeControl != null)
			{
				return GetActiveControl((Control) activeControl.GetValue(parentControl, null));
			}
			else
			{
				return parentControl;
			}
		}

		/// <summary>
		/// Overridable method to allow specific controls to have the Metadata 
		/// editor opened up in special instances.
		/// </summary>
		/// <param name="linkableControl"></param>
		protected virtual void EditControlMetadata(IMetadataLinkable linkableControl)
		{
			if (linkableControl is Control) 
			{
				Control control = (Control)linkableControl;
				int metadataId = GetMetadataId(control);
				if (metadataId == -1) 
				{
					return;
				}

				bool enableMetadataPanel = EnableMetadataPanel;
				if (control is IReadOnlyCapable) 
				{
					enableMetadataPanel &= !((IReadOnlyCapable)control).ReadOnly;
				}

				if (control is BrariVanButton || control is BrariVanCheckBox) 
				{
					enableMetadataPanel = false;
				}

				bool enableLabelEditor 
					= control is BrariVanLabeledControl 
					|| control is BrariVanButton 
					|| control is BrariVanCheckBox
					|| control is EntitySearchControl;

				// Allow editing of the Metadata ID for a locked control
				// if there are multiple controls linked to the same metadataid.
				MetadataCollection controls = MetadataIds.GetControlsForMetadataId(metadataId);
				enableLabelEditor |= controls.Count > 1;
				using (MetadataEditorDialog metadataEditor = new MetadataEditorDialog(metadataId, enableMetadataPanel))
				{
					metadataEditor.LabelEditorEnabled = enableLabelEditor;
                    DialogResult result = metadataEditor.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        ApplyMetadata(controls, metadataEditor.Metadata.Id, true);
                    }
                    // The labels need to be refreshed even if the cancel button
                    // was clicked because the labels editor is not transactional
                    // to allow bulk updates to multiple metadata at once. 
                    if (metadataEditor.LabelChanged)
                    {
                        ApplyMetadata();
                    }
				}
			}
		}

		public bool IsEditorCode(KeyEventArgs e)
		{
            // Accept CTRL+F2 or Shift+F2 as the metadata editor shortcut.
			return e.KeyCode == Keys.F2
				&& (e.Control || e.Shift);
		}

		/// <summary>
		/// Call this method to do a spell check on the form. Nothing is done
		/// unless a spell checker is active.
		/// </summary>
		public virtual void CheckSpelling()
		{
			if (SpellChecker.Active != null)
			{
				TextBoxBase[] textBoxes = null;
					
				ArrayList textBoxList = RemoveReadOnlyControls(new ArrayList(ControlsToSpellCheck));
				if (textBoxList.Count > 0)
				{
					textBoxes = new TextBoxBase[textBoxList.Count];
					textBoxList.CopyTo(textBoxes);
				}
				
				SpellChecker.Active.CheckSpelling(textBoxes);
			}
		}

		private static ArrayList RemoveReadOnlyControls(ArrayList controls)
		{
			ArrayList list = new ArrayList();
			
			if (controls == null)
				return list;
			
			foreach(TextBoxBase control in controls)
			{
				if(!control.ReadOnly)
					list.Add(control);
			}
			
			return list;
		}

		private ArrayList GetAllBrariVanPanels(Control parent)
		{
			ArrayList allControls = new ArrayList();
			
			foreach (Control child in parent.Controls)
			{
				if (child is BrariVanPanel)
					allControls.Add(child);
				
				allControls.AddRange(GetAllBrariVanPanels(child));
			}
			
			return allControls;
		}

		protected virtual Keyoti.RapidSpell.IAYTTextBox[] AsYouTypeControlsToSpellCheck
		{
			get
			{
				ArrayList panels = GetAllBrariVanPanels(this);
				List<Keyoti.RapidSpell.IAYTTextBox> controls = new List<Keyoti.RapidSpell.IAYTTextBox>();
				
				foreach (BrariVanPanel panel in panels)
				{
					if (panel.AsYouTypeControlsToSpellCheck != null)
						controls.AddRange(panel.AsYouTypeControlsToSpellCheck);
				}
				
				return controls.ToArray();
			}
		}

		protected virtual TextBoxBase[] ControlsToSpellCheck
		{
			get
			{
				ArrayList panels = GetAllBrariVanPanels(this);
				List<TextBoxBase> controls = new List<TextBoxBase>();
				
				foreach (BrariVanPanel panel in panels)
				{
					if (panel.ControlsToSpellCheck != null)
						controls.AddRange(panel.ControlsToSpellCheck);
				}
				
				return controls.ToArray();
			}
		}

		/// <summary>
		/// This is responsible for the spell check on F7 and for bringing up
		/// the metadata editor on CTRL+F2 or Shift+F2
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyData == Keys.F7)
			{
				CheckSpelling();
				e.Handled = true;
				e.SuppressKeyPress = false;
			}

			// Metadata editor - Security check only administrators can edit metadata of forms
			if (this.AllowMetadataEdit && IsEditorCode(e) && AOM.TDE.Security.IsAdministrator() && !e.SuppressKeyPress)
			{
				EditControlMetadata(GetActiveControl());
				e.Handled = true;
				e.SuppressKeyPress = false;
			}
			
			base.OnKeyDown(e);
		}

		#endregion IHasBrariVanMetadata Implementation

		private void BrariVanForm_Activated(object sender, EventArgs e)
		{
			// A hack to get around the problem that form is focusable when
			// a modal dialog is showing a MessageBox.
			// In reality, the modal dialog shouldn't be focusable
			// AFTER the message box has been shown and dismissed.
			// Problem occurs under Windows XP and seems to be a Microsoft issue.
			if (!CanFocus) 
			{
				foreach (Form form in System.Windows.Forms.Application.OpenForms) 
				{
					if (form.Modal && form.CanFocus) 
					{
						form.BringToFront();
						form.Focus();
						break;
					}
				}
			}
		}		
	}
}
