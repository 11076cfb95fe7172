/*
 * A container panel that keeps metadata ids for its child controls and gives access to the data
 * context of a parent BrariVanForm. Direct children are registered in MetadataIds through
 * MetadataHelper as they are added. Two cached handlers, which route nested
 * ControlAdded/ControlRemoved events back into the same collection, are passed along with each
 * call. ConsolidateMetadataIds later merges entries that share a component name. On load, when
 * TDE.IsRunning is true, Initialize runs the pre-bind, bind and post-bind hooks in that order.
 * Cleanup on Dispose, or on final handle destruction, detaches the cached handlers and drops the
 * form reference.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using Keyoti.RapidSpell;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Localization;
using BrariVan.Core.Security;
using Localization = BrariVan.Core.Localization.Localization;
using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// The designer uses BrariVanControlSerializer to generate code for this panel and selects
	/// MetadataIds first.
	/// </summary>
	[DefaultProperty("MetadataIds")]
	[DesignerSerializer(typeof(BrariVanControlSerializer), typeof(CodeDomSerializer))]
	public class BrariVanPanel : UserControl, IMetadataContainable
	{
		public BrariVanPanel()
		{
			InitializeComponent();
			DoubleBuffered = true;
		}

		/// <summary>
		/// Lets the owning form be supplied at construction. Otherwise ParentBrariVanForm has to be
		/// set before ParentDBSession or ParentEditableObject return anything but null.
		/// </summary>
		public BrariVanPanel(BrariVanForm brariVanForm)
		{
			InitializeComponent();
			DoubleBuffered = true;
			_parentBrariVanForm = brariVanForm;
		}

		#region Protected Members

		protected BrariVanForm _parentBrariVanForm;

		public virtual BrariVanForm ParentBrariVanForm
		{
			// The getter is protected, so outside code can assign the form but can't read it back.
			protected get { return _parentBrariVanForm; }
			set { _parentBrariVanForm = value; }
		}

		private ControlEventHandler _controlAddedToChild;
		/// <summary>
		/// Creates one delegate on first use and reuses it, so every subscription and the later
		/// detach in DetachEventsFromControls use the same instance. CleanupPanelResources clears
		/// the field, and the next access creates a new delegate.
		/// </summary>
		private ControlEventHandler ControlAddedToChild
		{
			get
			{
				if (_controlAddedToChild == null)
				{
					_controlAddedToChild = OnControlAddedToChildControl;
				}
				return _controlAddedToChild;
			}
		}

		private ControlEventHandler _controlRemovedFromChild;
		private ControlEventHandler ControlRemovedFromChild
		{
			get
			{
				if (_controlRemovedFromChild == null)
				{
					_controlRemovedFromChild = OnControlRemovedFromChildControl;
				}
				return _controlRemovedFromChild;
			}
		}

		#endregion

        #region Public Properties

		/// <summary>
		/// Created once and never replaced; the designer serializes the collection's contents.
		/// </summary>
		private readonly MetadataCollection _metadataIds = new MetadataCollection();

		[Description("Metadata Id associations for all the children controls.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Data Binding")]
		public MetadataCollection MetadataIds
		{
			get { return _metadataIds; }
		}

		public int GetMetadataId(IComponent component)
		{
			return MetadataIds.GetMetadataId(component);
		}

		/// <summary>
		/// Both overloads pass the panel's Controls, the designer components container and the
		/// cached handlers to MetadataHelper, and return its result.
		/// </summary>
		public bool SetMetadataId(IComponent component, int id)
		{
			return MetadataHelper.SetMetadataId(
				Controls, components.Components, MetadataIds, component, id,
				ControlAddedToChild, ControlRemovedFromChild);
		}

		public bool SetMetadataId(string componentName, int id)
		{
			return MetadataHelper.SetMetadataId(
				Controls, components.Components, MetadataIds, componentName, id,
				ControlAddedToChild, ControlRemovedFromChild);
		}

		/// <summary>
		/// Builds a panel-scoped AutomaticMnemonics over this panel's ids that shares the form's
		/// unreusable set, then assigns reusable mnemonics from it.
		/// </summary>
		public void AutomaticallyAssignReusableMnemonics(AutomaticMnemonics formMnemonics)
		{
			AutomaticMnemonics panelMnemonics = new AutomaticMnemonics(MetadataIds, formMnemonics.UnreusableMnemonics);
			panelMnemonics.AutomaticallyAssignReusableMnemonics(formMnemonics.UnreusableMnemonics);
		}

		public void AutomaticallyAssignUniqueMnemonics(AutomaticMnemonics formMnemonics)
		{
			// Asks the form-wide assigner for a unique mnemonic for each id in turn, in collection
			// order.
			foreach (Metadata metadataId in MetadataIds)
			{
				formMnemonics.AutomaticallyAssignUniqueMnemonics(metadataId);
			}
		}

		/// <summary>
		/// While focus is inside this panel, the key is refused only when no child with a higher
		/// TabIndex than the focused control carries the mnemonic and some labeled control
		/// elsewhere on the parent form does. Returning false leaves the key for that other
		/// control. Every other case goes to the base handling.
		/// </summary>
		protected override bool ProcessMnemonic(char charCode)
		{
			if (IsThisControlTheActiveControl(this))
			{
				// make sure the mnemonic is not being used inside this control and
				// the tab index is higher than the active control
				if (!CheckForMnemonic(this, charCode, ActiveControl.TabIndex))
				{
					// the mnemonic must be used somewhere in the parent form so it is not a match for this control
					if (ParentForm != null && CheckForMnemonic(ParentForm, charCode, -1))
					{
						return false;
					}
				}
			}
			return base.ProcessMnemonic(charCode);
		}

		/// <summary>
		/// Searches the descendants of control depth first for an IMetadataLinkable whose Label has
		/// charCode as its mnemonic and whose TabIndex is above minTabIndex. The panel itself and
		/// everything under it are skipped. Passing -1 accepts any TabIndex, since TabIndex can't
		/// be negative.
		/// </summary>
		private bool CheckForMnemonic(Control control, char charCode, int minTabIndex)
		{
			foreach (Control controlChild in control.Controls)
			{
				if (controlChild != this)
				{
					// see if the child control has the mnemonic
					IMetadataLinkable metadataLinkable = controlChild as IMetadataLinkable;
					if (metadataLinkable != null &&
						IsMnemonic(charCode, metadataLinkable.Label) &&
						controlChild.TabIndex > minTabIndex)
					{
						return true;
					}

					// check for the mnemonic being used inside the child control
					if (CheckForMnemonic(controlChild, charCode, minTabIndex))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Recursive: true when ActiveControl is the given control or any of its descendants.
		/// </summary>
		private bool IsThisControlTheActiveControl(Control control)
		{
			if (ActiveControl == control)
			{
				return true;
			}

			foreach (Control childControl in control.Controls)
			{
				if (IsThisControlTheActiveControl(childControl))
				{
					return true;
				}
			}

			return false;
		}
		#endregion

		#region metadataid validation
		/// <summary>
		/// Ensures each set metadataid is consistent to prevent binding errors and developer mistakes.
		/// Exception code indicates the error with a reference to the original UI Metadata record.
		/// </summary>
		/// <exception cref="MetadataException">MetadataErrorCode.NoComponentFound; MetadataErrorCode.InconsistentControlReference</exception>
		public virtual void ConsolidateMetadataIds()
		{
			// Returns without changes when the parent is the designer's overlay control,
			// identified by its full type name compared without regard to case.
			if (Parent != null && String.Compare(Parent.GetType().FullName, "System.Windows.Forms.Design.DesignerFrame+OverlayControl", true) == 0)
				return;

			// Removals are gathered in this list and applied after the loops, because removing
			// entries during the index-based loops would shift the later ones.
			var listOfMetadataIdsToRemove = new System.Collections.Generic.List<Metadata>(MetadataIds.Count);

			// Compares each entry with every later one. Entries that have neither a name nor a
			// component are queued for removal. For two distinct entries with the same name where
			// at least one has a component, the pair is tried in both orders. The first entry that
			// holds a component takes the other's ids, and the other entry is queued for removal.
			for (int i = 0; i < MetadataIds.Count; i++)
			{
				Metadata copyTo = MetadataIds[i];
				if (ValidateComponentReference(copyTo, listOfMetadataIdsToRemove))
				{
					for (int j = i + 1; j < MetadataIds.Count; j++)
					{
						Metadata copyFrom = MetadataIds[j];
						if (ValidateComponentReference(copyFrom, listOfMetadataIdsToRemove))
						{
							// This if statment essentially will ignore the change (set as "repeated" to false in MetadataHelper
							// if the ComponentName is the same ieale the Id is the same.
							// That should almost never happen except in an odd runtime case where
							// the ApplyChildMetadataIds runs more than once from different child Window steps and without
							// it we would get a MetadataException on the second step.
							// It is harmless in this case since the name and id are identical.
							if (copyTo != copyFrom && copyTo.ComponentName == copyFrom.ComponentName)
							{
								if (copyTo.ThisComponent != null || copyFrom.ThisComponent != null)
								{
									// this is a mismatch
									if (!ValidateComponentReferences(copyTo, copyFrom, listOfMetadataIdsToRemove))
									{
										if (!ValidateComponentReferences(copyFrom, copyTo, listOfMetadataIdsToRemove))
										{
											throw new MetadataException(MetadataErrorCode.NoComponentFound, copyTo.ComponentName);
										}
									}
								}
							}
						}
					}
				}
			}

			foreach (Metadata removeMetadata in listOfMetadataIdsToRemove)
			{
				MetadataIds.Remove(removeMetadata);
			}
		}

		/// <summary>
		/// Ensures the container metadata refers to a component.
		/// </summary>
		/// <param name="metadataId1">The metadata to validate.</param>
		/// <param name="listOfMetadataIdsToRemove">Contains references to metadata that should be purged.</param>
		/// <returns>True if validates, otherwise false.</returns>
		private bool ValidateComponentReference(Metadata metadataId1, System.Collections.Generic.List<Metadata> listOfMetadataIdsToRemove)
		{
			// An entry is valid if it has either a component name or a component reference.
			if (String.IsNullOrEmpty(metadataId1.ComponentName) && metadataId1.ThisComponent == null)
			{
				listOfMetadataIdsToRemove.Add(metadataId1);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Confirms the two components referenced by the associated metadata are consistent. 
		/// </summary>
		private bool ValidateComponentReferences(Metadata metadataId1, Metadata metadataId2, System.Collections.Generic.List<Metadata> listOfMetadataIdsToRemove)
		{
			IMetadataLinkableOnDesigner metadataLinkableOnDesigner1 = metadataId1 as IMetadataLinkableOnDesigner;
			IMetadataLinkableOnDesigner metadataLinkableOnDesigner2 = metadataId2 as IMetadataLinkableOnDesigner;
			// Throws InconsistentControlReference when the first entry implements
			// IMetadataLinkableOnDesigner and the second does not. Otherwise the first entry wins
			// only if it holds a component: it takes the second's ids and the second is queued for
			// removal.
			if (metadataLinkableOnDesigner1 != null && metadataLinkableOnDesigner2 == null)
			{
				throw new MetadataException(MetadataErrorCode.InconsistentControlReference, metadataId1.ComponentName, "IMetadataLinkableOnDesigner");
			}

			if (metadataId1.ThisComponent != null)
			{
				CopyMetadataIds(metadataId1, metadataId2);
				listOfMetadataIdsToRemove.Add(metadataId2);

				return true;
			}

            return false;
		}

		/// <summary>
		/// Ids flow from copyFrom into copyTo; the local named source holds copyTo. Containers
		/// recurse pair by pair up to the shorter list, so 3 and 5 children pair only indexes 0 to
		/// 2. A single id is copied only when both entries are designer-linkable, the names match,
		/// at least one has a component, and copyFrom's Id is not -1.
		/// </summary>
		private void CopyMetadataIds(Metadata copyTo, Metadata copyFrom)
		{
			MetadataContainer source = copyTo as MetadataContainer;
			MetadataContainer target = copyFrom as MetadataContainer;
			if (source != null && target != null)
			{
				int highWatermark = source.MetadataIds.Count < target.MetadataIds.Count ? source.MetadataIds.Count : target.MetadataIds.Count;

				for (int i = 0; i < highWatermark; i++)
				{
					Metadata sourceMetadata = source.MetadataIds[i];
					Metadata targetMetadata = target.MetadataIds[i];

					CopyMetadataIds(sourceMetadata, targetMetadata);
				}
			}

			if (copyTo != copyFrom && copyTo.ComponentName == copyFrom.ComponentName)
			{
				if (copyTo.ThisComponent != null || copyFrom.ThisComponent != null)
				{
					IMetadataLinkableOnDesigner copyToOnDesigner = copyTo as IMetadataLinkableOnDesigner;
					IMetadataLinkableOnDesigner copyFromOnDesigner = copyFrom as IMetadataLinkableOnDesigner;

					if (copyToOnDesigner != null && copyFromOnDesigner != null &&
						copyFromOnDesigner.Id != -1)
					{
						copyToOnDesigner.Id = copyFromOnDesigner.Id;
					}
				}
			}
		}
		#endregion

		#region Component Management

		/// <summary>
		/// Registers each direct child in MetadataIds and passes the cached handlers along with it.
		/// </summary>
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

		/// <summary>
		/// Controls added to or removed from nested children go into, or come out of, the same
		/// collection as direct children.
		/// </summary>
		protected void OnControlAddedToChildControl(object sender, ControlEventArgs e)
		{
			MetadataHelper.AddComponentToMetadataIds(e.Control, MetadataIds, ControlAddedToChild,
				ControlRemovedFromChild);
		}

		protected void OnControlRemovedFromChildControl(object sender, ControlEventArgs e)
		{
			MetadataHelper.RemoveMetadataIdForComponent(e.Control, MetadataIds);
		}

		#endregion

		#region Information Binding

		/// <summary>
		/// Null until a parent form is set, and null again after CleanupPanelResources.
		/// </summary>
		public DBSession ParentDBSession
		{
			get
			{
				if (_parentBrariVanForm != null)
					return _parentBrariVanForm.DBSession;
				return null;
			}
		}

		public IEditableObject ParentEditableObject
		{
			get
			{
				if (_parentBrariVanForm != null)
					return _parentBrariVanForm.EditableObject;
				return null;
			}
		}

		protected bool EnsureValueIsInList(System.Collections.IList list, object value)
		{
			return BrariVan.Utility.Common.ListUtility.EnsureValueIsInList(list, value);
		}

		/// <summary>
		/// Defers to ListUtility; the cast works because BindingSource implements IList.
		/// </summary>
		protected bool EnsureValueIsInList(BindingSource list, object value)
		{
			return BrariVan.Utility.Common.ListUtility.EnsureValueIsInList((System.Collections.IList)list, value);
		}

		/// <summary>
		/// Calls the three hooks in the order pre-bind, bind, post-bind; all three are empty here.
		/// </summary>
		protected virtual void Initialize()
		{
			PreBindPanelToData();
			BindPanelToData();
			PostBindPanelToData();
		}

		protected virtual void BindPanelToData() { }

		protected virtual void PreBindPanelToData() { }

		protected virtual void PostBindPanelToData() { }

		#endregion

		#region Events

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Binding runs only while TDE.IsRunning is true; otherwise the panel loads without
			// calling Initialize.
			if (TDE.IsRunning)
			{
				Initialize();
			}
		}
		#endregion

        #region Status
        /// <summary>
        /// Writes the message to the parent window
        /// </summary>
        protected void ShowStatus(string statusMessage, params object[] args)
        {
            // Status calls have no effect unless the parent form is a BrariVanWindow.
            if (_parentBrariVanForm is BrariVanWindow)
                (_parentBrariVanForm as BrariVanWindow).ShowStatus(statusMessage, args);
        }

        /// <summary>
        /// Writes the message to the parent window
        /// </summary>
        protected void ShowStatus(string statusMessage)
        {
            if (_parentBrariVanForm is BrariVanWindow)
                (_parentBrariVanForm as BrariVanWindow).ShowStatus(statusMessage);
        }

        protected void ClearStatus()
        {
            if (_parentBrariVanForm is BrariVanWindow)
                (_parentBrariVanForm as BrariVanWindow).ClearStatus();
        }
        #endregion

		#region SpellCheck

		/// <summary>
		/// Both spell-check properties return null here.
		/// </summary>
		public virtual IAYTTextBox[] AsYouTypeControlsToSpellCheck
		{
			get { return null; }
		}

		public virtual TextBoxBase[] ControlsToSpellCheck
		{
			get { return null; }
		}

		#endregion SpellCheck

		#region Resource Management/Garbage Collection

		/// <summary>
		/// Hides the inherited parameterless Dispose, so only calls made through a BrariVanPanel
		/// reference run CleanupPanelResources here first. Other calls depend on OnHandleDestroyed
		/// for cleanup.
		/// </summary>
		public new void Dispose()
		{
			CleanupPanelResources();
			base.Dispose();
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			// When a handle is recreated, the old one is destroyed too; skipping cleanup then
			// keeps the form reference, the metadata and the handlers in place.
			if (!RecreatingHandle)
			{
				CleanupPanelResources();
			}
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// Order matters: detaching reads the cached handler fields, so they are cleared only after
		/// DetachEventsFromControls has visited every descendant. A repeat run finds both fields
		/// null and detaches nothing.
		/// </summary>
		protected void CleanupPanelResources()
		{
			_parentBrariVanForm = null;

			MetadataHelper.ReleaseMetadataIdsResources(_metadataIds);

			DetachEventsFromControls(Controls);

			_controlRemovedFromChild = null;
			_controlAddedToChild = null;
		}

		private void DetachEventsFromControls(Control.ControlCollection controls)
		{
			if (controls == null || controls.Count == 0)
			{
				return;
			}

			foreach (Control control in controls)
			{
				if (_controlAddedToChild != null)
				{
					control.ControlAdded -= _controlAddedToChild;
				}

				if (_controlRemovedFromChild != null)
				{
					control.ControlRemoved -= _controlRemovedFromChild;
				}

				DetachEventsFromControls(control.Controls);
			}
		}

		#endregion

		/// <summary>
		/// Empty virtual hooks that subclasses and code in the same assembly can override or call.
		/// </summary>
		protected internal virtual void BeginApplyMetadata() { }
		protected internal virtual void EndApplyMetadata() { }

		#region Designer generated code

		private IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			SuspendLayout();
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Name = "BrariVanPanel";
			Size = new System.Drawing.Size(181, 190);
			ResumeLayout(false);
		}

		#endregion
	}
}
