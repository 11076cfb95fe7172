/*
 * A detail editor form that raises Saving before a save and Saved after a successful one, and
 * turns a Create-mode window into Update mode after its first successful save. Once data is bound,
 * it fills default values into the controls of new objects only. It adapts the form to IEditor and
 * IWindow. Setting the caption recomputes the window identifier and raises CaptionChanged with the
 * old and new identifiers when the text really changes. Closing the form disposes it: that clears
 * every handler, both command collections and TDE.ActiveEditor, and a flag makes any later Dispose
 * call do nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using BrariVan.Utility.Common;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// Summary description for Window.
	/// </summary>
	public partial class BrariVanDetailWindow : BrariVanWindow, IEditor, IWindow, IDisposable
	{
		// The read-only caption is the label with metadataId 767. It is obtained
		// from the default localizer (GetLabelLocalized).

		#region Member Variables and Constants

		private const int _readOnlyCaptionMetadataId = 767;
		/// <summary>
		/// Reported in CaptionChanged; CreateWindowIdentifier recomputes it each time WindowCaption
		/// is set while TDE is running.
		/// </summary>
		private string _windowIdentifier;
		private event EventHandler<EditableObjectChangeEventArgs> _saved;
		private event EventHandler<EditableObjectChangeEventArgs> _saving;
		private event EventHandler<EditableObjectChangeEventArgs> _deleted;
		private event EventHandler<EditableObjectChangeEventArgs> _validated;
		private event EventHandler<CaptionChangeEventArgs> _captionChanged;
		/// <summary>
		/// Starts as the constructor's change type, and Save changes Create to Update after the
		/// first success. For example, a new object saved twice gives Create in the first save's
		/// Saving and Saved args and Update in the second save's args.
		/// </summary>
		private EditableObjectChangeType _editableObjectChangeType;
		private CommandInstanceCollection _editorCommands = new CommandInstanceCollection();
		protected CommandObserverCollection _editorCommandObservers = new CommandObserverCollection();
		private bool _activated;
		private bool _disposed;
		/// <summary>
		/// Static, so all windows share one cached lookup; null means it has not been fetched yet.
		/// </summary>
		private static string _readOnlyLocalizedString;

		#endregion

		#region Properties

		public string WindowIdentifier
		{
			get { return _windowIdentifier; }
			set { _windowIdentifier = value; }
		}

		protected CommandInstanceCollection EditorCommands
		{
			get
			{
				return _editorCommands;
			}
			set
			{
				_editorCommands = value;
			}
		}

		public CommandObserverCollection EditorCommandObservers
		{
			get
			{
				return _editorCommandObservers;
			}
			set
			{
				_editorCommandObservers = value;
			}
		}

		public EditableObjectChangeType EditableObjectChangeType
		{
			get { return _editableObjectChangeType; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Build a new <code>BrariVanDetailWindow</code>. Note that this constructor is intended for use
		/// by the WinForms designer only. In practice you should use the other constructor
		/// when building and displaying <code>BrariVanDetailWindow</code> objects in BrariVan.
		/// </summary>
		internal BrariVanDetailWindow()
		{
			EnableMetadataPanel = true;
		}

		/// <summary>
		/// Build a new <code>BrariVanDetailWindow</code>.
		/// </summary>
		/// <param name="editableObject"></param>
		/// <param name="editableObjectChangeType"></param>
		public BrariVanDetailWindow(System.ComponentModel.IEditableObject editableObject, EditableObjectChangeType editableObjectChangeType) : base(editableObject, editableObjectChangeType)
		{
			//-- Set up the editable object.
			_editableObjectChangeType = editableObjectChangeType;

			EnableMetadataPanel = true;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Saves the content of this window to the database.
		/// </summary>
		public override bool Save()
		{
			// Saving handlers run before base.Save, so they see the object as it was before
			// saving; Saved fires only when the base save returns true.
			EditableObjectSaving(EditableObject);
			bool saved = base.Save();
			if (saved) EditableObjectSaved(EditableObject);
			// This runs after EditableObjectSaved, so Saved handlers for a first save still
			// receive Create; after this line, SetControlDefaults no longer applies defaults.
			if (saved && _editableObjectChangeType == EditableObjectChangeType.Create) _editableObjectChangeType = EditableObjectChangeType.Update;
			return saved;
		}

		protected override void PostBindFormToData()
		{
			base.PostBindFormToData();
			// Defaults are set only after the base binding step has filled the controls.
			SetControlDefaults(this);
		}

		protected internal virtual void SetControlDefaults(IMetadataContainable container)
		{
			// Only windows in Create mode get defaults, so existing objects keep their bound
			// values; a null container ends the recursion.
			if (container == null || EditableObjectChangeType != EditableObjectChangeType.Create) return;

			foreach (Metadata metadata in (IEnumerable<Metadata>)container.MetadataIds)
			{
				// A component that is not a Control, or whose handle has not been created yet, is
				// skipped together with all of its children.
				if (!(metadata.ThisComponent is Control) || !((Control)metadata.ThisComponent).IsHandleCreated) continue;

				// A component that is both a container and an IDefaultValue gets defaults for its
				// children first, then for itself.
				if (metadata.ThisComponent is IMetadataContainable)
					SetControlDefaults((IMetadataContainable)metadata.ThisComponent);

				if (metadata.ThisComponent is IDefaultValue)
					((IDefaultValue)metadata.ThisComponent).SetDefault();
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			bool processKey = false;

			// Escape closes the window without saving, and returns true so the base does not
			// handle the key as well.
			if (keyData == Keys.Escape)
			{
				Close();
				processKey = true;
			}
			else
				processKey = base.ProcessDialogKey(keyData);

			return processKey;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Command states are checked again only after the base load has finished.
			EditorCommands.ValidateCommandsState();
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when the editable object is saved.
		/// </summary>
		public event EventHandler<EditableObjectChangeEventArgs> Saved
		{
			add { _saved += value; }
			remove { _saved -= value; }
		}

		/// <summary>
		/// Occurs when the editable object is about to be saved.
		/// </summary>
		public event EventHandler<EditableObjectChangeEventArgs> Saving
		{
			add { _saving += value; }
			remove { _saving -= value; }
		}

		/// <summary>
		/// Occurs when the editable object is deleted.
		/// </summary>
		public event EventHandler<EditableObjectChangeEventArgs> Deleted
		{
			add { _deleted += value; }
			remove { _deleted -= value; }
		}

		/// <summary>
		/// Occurs when the editable object is validated.
		/// </summary>
		public event EventHandler<EditableObjectChangeEventArgs> Validated
		{
			add { _validated += value; }
			remove { _validated -= value; }
		}

		/// <summary>
		/// Occurs when the editor's caption property changes.
		/// </summary>
		public event EventHandler<CaptionChangeEventArgs> CaptionChanged
		{
			add { _captionChanged += value; }
			remove { _captionChanged -= value; }
		}

		#endregion

		#region IEditor Implementation

		void IEditor.Save()
		{
			Save();
		}

		private void EditableObjectSaving(System.ComponentModel.IEditableObject editableObject)
		{
			if (_saving != null)
			{
				// The args carry Create only while the window is still in Create mode; every other
				// mode, Delete included, is reported as Update.
				EditableObjectChangeEventArgs args = new EditableObjectChangeEventArgs(editableObject, _editableObjectChangeType == EditableObjectChangeType.Create ? EditableObjectChangeType.Create : EditableObjectChangeType.Update);
				_saving(this, args);
			}
		}

		private void EditableObjectSaved(System.ComponentModel.IEditableObject editableObject)
		{
			if (_saved != null)
			{
				EditableObjectChangeEventArgs args = new EditableObjectChangeEventArgs(editableObject, _editableObjectChangeType == EditableObjectChangeType.Create ? EditableObjectChangeType.Create : EditableObjectChangeType.Update);
				_saved(this, args);
			}
		}

		void IEditor.Delete()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		private void EditableObjectDeleted(System.ComponentModel.IEditableObject editableObject)
		{
			if (_deleted != null)
			{
				EditableObjectChangeEventArgs args = new EditableObjectChangeEventArgs(editableObject, EditableObjectChangeType.Delete);
				_deleted(this, args);
			}
		}

		bool IEditor.Validate()
		{
			return Validate(true);
		}

		private void EditableObjectValidated(System.ComponentModel.IEditableObject editableObject)
		{
			if (_validated != null)
			{
				EditableObjectChangeEventArgs args = new EditableObjectChangeEventArgs(editableObject, EditableObjectChangeType.Update);
				_validated(this, args);
			}
		}

		ApplicationEntity IEditor.Entity
		{
			get { return Entity; }
		}

		bool IEditor.IsDirty
		{
			// Dirty state comes from the conversation manager's database session, not from the
			// controls.
			get { return _formConversationManager.DbSession.IsDirty(); }
		}

		bool IEditor.IsReadOnly
		{
			get { return ReadOnly; }
		}

		#endregion

		#region IWindow Implementation

		event EventHandler IWindow.Activated
		{
			// IWindow.Activated maps to the form's Shown event, which WinForms raises only the
			// first time the form is displayed.
			add { Shown += value; }
			remove { Shown -= value; }
		}

		event EventHandler IWindow.Deactivated
		{
			add { Deactivate += value; }
			remove { Deactivate -= value; }
		}

		event EventHandler IWindow.Closed
		{
			add { Closed += value; }
			remove { Closed -= value; }
		}

		public bool IsActivated
		{
			get { return _activated; }
			protected set { _activated = value; }
		}

		void IWindow.Activate()
		{
			((IWindow)this).Activate(false);
		}

		void IWindow.Activate(bool raiseEvent)
		{
			// The window is restored from minimized before Show and BringToFront so it becomes
			// visible; _activated is then set to true.
			if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
			Show();
			BringToFront();
			_activated = true;
		}

		void IWindow.Deactivate()
		{
			((IWindow)this).Deactivate(false);
		}

		void IWindow.Deactivate(bool raiseEvent)
		{
			_activated = false;
		}

		void IWindow.Close()
		{
			Close();
		}

		public new void Close()
		{
			base.Close();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			// Every close disposes the form, so a closed detail window cannot be shown again.
			Dispose();
		}

		protected virtual void DisposeCore()
		{
		}

		public new void Dispose()
		{
			if (!_disposed)
			{
				// This sets TDE.ActiveEditor to null without checking which editor is currently
				// active.
				TDE.ActiveEditor = null;

				// Nulling the backing delegates detaches every subscriber at once.
				_saved = null;
				_saving = null;
				_deleted = null;
				_validated = null;
				_captionChanged = null;
				if (EditorCommands != null) EditorCommands.Dispose();
				EditorCommands = null;
				if (EditorCommandObservers != null) EditorCommandObservers.Dispose();
				EditorCommandObservers = null;

				// Base disposal runs before DisposeCore, so overrides run after the base form's
				// resources are released; _disposed is set last and stops a second call, such as
				// an explicit Dispose followed by OnFormClosed, from repeating the work.
				base.Dispose();
				DisposeCore();

				_disposed = true;
			}
		}

		public string WindowName
		{
			get { return this.Name; }
			set { this.Name = value; }
		}

		public string WindowCaption
		{
			get { return this.Text; }
			set
			{
				// When TDE is not running, the setter does nothing at all, and Text is left
				// unchanged.
				if (TDE.IsRunning)
				{
					bool raiseCaptionChangedEvent = false;

					//-- Remember the old window identifier.
					string oldWindowIdentifier = WindowIdentifier;
					// The old identifier is read before CreateWindowIdentifier runs, and both
					// identifiers are passed to CaptionChangeEventArgs.
					CreateWindowIdentifier();
					string newWindowIdentifier = WindowIdentifier;

					//-- Remember the old caption.
					string oldCaption = this.Text;
					string newCaption = value;

					//-- Set the new caption.
					this.Text = value;

					//-- Determine if we need to raise the CaptionChanged event.
					if (_captionChanged != null)
					{
						//-- New caption is different if old one is empty/null and new one is not
						if (ValueUtility.IsEmptyOrNullString(oldCaption)
							&& !ValueUtility.IsEmptyOrNullString(newCaption))
							raiseCaptionChangedEvent = true;

							//-- New caption is different if old one is not empty/null and new one is
						else if (!ValueUtility.IsEmptyOrNullString(oldCaption)
							&& ValueUtility.IsEmptyOrNullString(newCaption))
							raiseCaptionChangedEvent = true;

							//-- New caption is different if they both have values but they are not equal to each other
						else if (oldCaption != null && !oldCaption.Equals(newCaption))
							raiseCaptionChangedEvent = true;

						// Empty and null count as the same value: "" to "Orders" raises the event,
						// "Orders" to null raises it, "Orders" to "Orders" does not, and null to
						// "" does not.
						if (raiseCaptionChangedEvent)
						{
							CaptionChangeEventArgs e = new CaptionChangeEventArgs(oldWindowIdentifier, newWindowIdentifier, newCaption);
							_captionChanged(this, e);
						}
					}
				}
			}
		}

		CommandBarCollection IWindow.CommandBars
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		System.Drawing.Point IWindow.WindowLocation
		{
			get
			{
				return this.Location;
			}
			set
			{
				this.Location = value;
			}
		}

		FormWindowState IWindow.WindowState
		{
			get
			{
				return this.WindowState;
			}
			set
			{
				this.WindowState = value;
			}
		}

		public virtual ApplicationEntity Entity
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		protected string ReadOnlyLocalizedString
		{
			get
			{
				if (_readOnlyLocalizedString == null)
					_readOnlyLocalizedString = Core.Localization.Localization
						.GetDefaultLocalizer().GetLabelLocalized(_readOnlyCaptionMetadataId);
				return _readOnlyLocalizedString;
			}
		}

		Form IWindow.ParentForm
		{
			get { return this.ParentForm; }
		}

		#endregion
	}
}
