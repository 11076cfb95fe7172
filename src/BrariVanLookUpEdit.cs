/*
 * Two types. The first is a lookup editor that opens its popup on typed characters or plain
 * Up/Down, clears on Back/Delete, copies its text on Ctrl+C or Ctrl+Insert, and blocks wheel
 * scrolling while closed. Ctrl+Enter or a double-click runs EditEntityCommand on the selected item
 * and swaps the modified entity into the bound list. Read-only mode looks disabled, and the font
 * appearance shows when the item can be edited. The second type, an abstract filter manager, swaps
 * a binding source's data source for a filtered copy and later restores the saved original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Popup;
using System.Diagnostics.CodeAnalysis;
using BrariVan.Core.Localization;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Application.Framework.AOM;
using DevExpress.Utils;
using DevExpress.Data;

namespace BrariVan.Application.Framework.WinForms
{
	public class BrariVanLookUpEdit : LookUpEdit, IReadOnlyCapable, IListControl
	{
		/// <summary>
		/// A single style controller is shared by every instance; the first OnCreateControl call
		/// creates it and each instance then reuses it.
		/// </summary>
		static private StyleController _styleController = null;
		bool _inheritReadOnly = true;
		OpenLookupTableEntityCommand _editEntityCommand;

		/// <summary>
		/// The static constructor registers the repository item type before any instance is
		/// created.
		/// </summary>
		static BrariVanLookUpEdit()
		{
			RepositoryItemBrariVanLookUpEdit.Register();
		}

		public BrariVanLookUpEdit()
		{
		}

		/// <summary>
		/// The separator test covers the space key, so typing a space also opens the popup before
		/// the base handles the key.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// We use this logic to invoke the popup after receiving a keypress.
			// If the key is a letter, digit, or punctuation we know this keypress
			// was likely used for incremental search, hence, we want to invoke
			// the popup window to allow the user to select the correct option.
			if (char.IsLetterOrDigit(e.KeyChar) || char.IsPunctuation(e.KeyChar) || char.IsSeparator(e.KeyChar))
			{
				InvokePopupByKey();
			}

			base.OnKeyPress(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Keys already handled by earlier code are skipped here, but the base handler always
			// runs afterwards.
			if (!e.Handled)
			{
				switch (e.KeyCode)
				{
					// Back and Delete are marked handled even when Clear leaves the value
					// unchanged because of read-only or null-input rules.
					case Keys.Back:
					case Keys.Delete:
						Clear();
						e.Handled = true;
						break;
					case Keys.Enter:
						// Modifiers must equal Control exactly, so a combination such as
						// Ctrl+Shift+Enter does not run the edit command.
						if (e.Modifiers == Keys.Control)
						{
							EditSelectedItem();
							e.Handled = true;
						}
						break;
					case Keys.Insert:
					case Keys.C:
						if (e.Modifiers == Keys.Control)
						{
							Clipboard.SetDataObject(this.Text);
							e.Handled = true;
						}
						break;
					default:
						// Plain Up/Down counts as handled only if the popup actually opened;
						// otherwise the key passes to the base for normal navigation.
						if ((e.Modifiers == Keys.None) && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
						{
							e.Handled = InvokePopupByKey();
						}
						break;
				}
			}
			base.OnKeyDown(e);
		}


		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			SetupStyleController();
			BuildColumns();
		}

		/// <summary>
		/// Only double-clicks left of the right-hand buttons run the edit command, and the base
		/// handler is not called at all.
		/// </summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			if (e.X < this.Width - this.ViewInfo.RightButtons.Width)
				EditSelectedItem();
		}

		protected override PopupBaseForm CreatePopupForm()
		{
			// When a filter manager is set, the footer is turned on before the popup form is
			// created.
			if (this.Properties.FilterManager != null)
			{
				this.Properties.ShowFooter = true;
			}
			return new BrariVanLookUpPopupForm(this);

		}

		/// <summary>
		/// If the selected row equals NullListItem while EditValue is not null, EditValue is reset
		/// to null with change notification locked; SelectedItemChanged is then raised before the
		/// base EditValueChanged.
		/// </summary>
		protected override void RaiseEditValueChanged()
		{
			if (AllowFireEditValueChanged && object.Equals(SelectedItem, this.Properties.NullListItem) && this.EditValue != null)
			{
				LockEditValueChanged();
				this.EditValue = null;
				UnLockEditValueChanged();
			}

			RaiseSelectedItemChanged();
			base.RaiseEditValueChanged();
		}

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			CheckTextFontStyle();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
            if (IsPopupOpen == false)
            {
                //Prevent the control from changing value with the mouse scroll wheel
                DXMouseEventArgs.GetMouseArgs(e).Handled = true;
            }
			base.OnMouseWheel(e);
		}

		/// <summary>
		/// ExceptionMode.NoAction is set before the base handler runs, so an invalid value shows no
		/// error.
		/// </summary>
		protected override void RaiseInvalidValue(InvalidValueExceptionEventArgs e)
		{
			e.ExceptionMode = ExceptionMode.NoAction;
			base.RaiseInvalidValue(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			CheckTextFontStyle();
		}

		[Browsable(false)]
		public override string EditorTypeName
		{
			get
			{
				return "BrariVanLookUpEdit";
			}
		}

		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		new public RepositoryItemBrariVanLookUpEdit Properties
		{
			get
			{
				return base.Properties as RepositoryItemBrariVanLookUpEdit;
			}
		}

		/// <summary>
		/// Null, DBNull and the empty string all count as empty.
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			get
			{
				return this.EditValue == null || this.EditValue == DBNull.Value || (this.EditValue is string && (string)this.EditValue == string.Empty);
			}
		}

		/// <summary>
		/// Double-clicking the control will pop-up an edit entity window containing the selected item.
		/// This property specifies the edit entity command to be executed.
		/// </summary>
		[DefaultValue(null)]
		[Browsable(false)]
		public OpenLookupTableEntityCommand EditEntityCommand
		{
			get { return _editEntityCommand; }
			set
			{
				_editEntityCommand = value;
				CheckTextFontStyle();
			}
		}

		[Bindable(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SelectedItem
		{
			// Null and DBNull give no item; otherwise the data-source row is looked up by key. The
			// setter stores the entity's ValueMember value, so a null entity clears EditValue.
			get
			{
				if (this.EditValue == null || this.EditValue is DBNull)
					return (null);

				return this.Properties.GetDataSourceRowByKeyValue(this.EditValue);
			}
			set
			{
				this.EditValue = GetValueFromEntity(value, this.Properties.ValueMember);
			}
		}

		[Browsable(false)]
		public int ItemCount
		{
			get
			{
				return this.Properties.ItemCount;
			}
		}

		/// <summary>
		/// Setting -1 goes through Clear, so it follows the read-only and AllowNullInput rules
		/// instead of the base behaviour.
		/// </summary>
		public new int ItemIndex
		{
			get { return base.ItemIndex; }

			set
			{
				if (value == -1)
				{
					Clear();
					return;
				}

				base.ItemIndex = value;
			}
		}

		/// <summary>
		/// Reset the selected value, and remove the text in the combo box.
		/// </summary>
		public void Clear()
		{
			if (!this.Properties.ReadOnly && this.Properties.AllowNullInput == DevExpress.Utils.DefaultBoolean.True)
				this.EditValue = null;
		}

		public string GetDisplayTextByRowIndex(int rowIndex)
		{
			return this.Properties.GetDisplayTextByRowIndex(rowIndex);
		}

		public ArrayList GetFilteredList()
		{
			return this.Properties.GetFilteredList();
		}

		/// <summary>
		/// Measures each visible column, writes the result back into the column's Width, and adds
		/// the vertical scrollbar width plus 4. For example, columns of 80 and 120 with a 17-pixel
		/// scrollbar give 221.
		/// </summary>
		internal int GetPopupWidth()
		{
			int popupWidth = 0;
			var g = this.CreateGraphics();
			try
			{
				foreach (LookUpColumnInfo column in this.Properties.Columns)
				{
					if (column.Visible)
					{
						column.Width = this.Properties.MeasureColumn(g, column);
						popupWidth += column.Width;
					}
				}
				return ((popupWidth + SystemInformation.VerticalScrollBarWidth) + 4);
			}
			finally
			{
				g.Dispose();
			}
		}

		/// <summary>
		/// Returns true only when this call opened the popup.
		/// </summary>
		private bool InvokePopupByKey()
		{
			// Don't show popup if the control is read only.
			if (!this.Properties.ReadOnly && !this.IsPopupOpen)
			{
				this.ShowPopup();
				return true;
			}
			return false;
		}

		private void SetupStyleController()
		{
			if (_styleController == null)
			{
				_styleController = new StyleController();
				_styleController.AppearanceFocused.BackColor = SystemColors.Highlight;
				_styleController.AppearanceFocused.ForeColor = SystemColors.HighlightText;
				_styleController.AppearanceFocused.Options.UseBackColor = true;
				_styleController.AppearanceFocused.Options.UseForeColor = true;
			}

			this.StyleController = _styleController;
		}

		/// <summary>
		/// When there are no columns and DisplayMember is set, one ascending column for
		/// DisplayMember is added with the header and footer hidden; CreatePopupForm can still turn
		/// the footer back on.
		/// </summary>
		private void BuildColumns()
		{
			if (this.Properties.Columns.Count == 0 && !string.IsNullOrEmpty(this.Properties.DisplayMember))
			{
				this.BeginUpdate();
				try
				{
					this.Properties.Columns.Add(new LookUpColumnInfo(this.Properties.DisplayMember, this.Properties.DisplayMember, 0, FormatType.None, null, true, HorzAlignment.Default, ColumnSortOrder.Ascending));
					this.Properties.ShowHeader = false;
					this.Properties.ShowFooter = false;
				}
				finally
				{
					this.EndUpdate();
				}
			}
		}

		/// <summary>
		/// The selected item is handed to the command before it runs. A not-authorized error shows
		/// a localized dialog, and any other application error is rethrown.
		/// </summary>
		private void EditSelectedItem()
		{
			if (this.Enabled && !this.ReadOnly && this.EditEntityCommand != null && this.SelectedItem != null)
			{
				this.EditEntityCommand.InfoObject = this.SelectedItem;
				try
				{
					this.EditEntityCommand.Execute(this);
					UpdateBindingListWithModifiedSelectedItem();
				}
				catch (ApplicationErrorException ex)
				{
					if (ex.ErrorCode == (ErrorCode)CommandErrorCode.CommandNotAuthorized)
					{
						// BrariVan user is not allowed to edit the selected item's type.
						ILocalizer l = Localization.GetDefaultLocalizer();
						TDE.ShowDialog(l.GetLabelLocalized((int)GiiLabelCode.InformationTitle), l.GetLabelLocalized((int)GiiLabelCode.NotAuthorizedToTakeAction), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						throw;
					}
				}
			}
		}

		// If modified, remove the previous instance of the entity in the binding
		// list, and add to it the modified entity.
		private void UpdateBindingListWithModifiedSelectedItem()
		{
			object modifiedItem = this.EditEntityCommand.ModifiedInfoObject;
			if (modifiedItem == null)
				return;

			IBindingList bindingList = this.Properties.DataSource as IBindingList;
			if (bindingList == null)
				return;

			// The modified item is added before the old one is removed; SelectedItem is still
			// resolved from the old EditValue at this point.
			bindingList.Add(modifiedItem);
			bindingList.Remove(this.SelectedItem);

			// This is necesssary as the Remove operation does not
			// remove the row from the lookup popup list.
			this.EditValue = GetValueFromEntity(modifiedItem, this.Properties.ValueMember);
		}

		/// <summary>
		/// The property is looked up by name ignoring case. The result is null for a null or DBNull
		/// entity, or when no property named valueMember exists.
		/// </summary>
		internal static object GetValueFromEntity(object entity, string valueMember)
		{
			if (entity == null || entity == DBNull.Value)
			{
				return null;
			}

			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(entity);
			PropertyDescriptor prop = props.Find(valueMember, true);
			if (prop != null)
			{
				return prop.GetValue(entity);
			}

			return null;
		}

		private EventHandler _selectedItemChanged;
		public event EventHandler SelectedItemChanged
		{
			add { _selectedItemChanged += value; }
			remove { _selectedItemChanged -= value; }
		}

		/// <summary>
		/// The event is raised only when a handler is attached and AllowFireEditValueChanged is
		/// true.
		/// </summary>
		private void RaiseSelectedItemChanged()
		{
			if (_selectedItemChanged != null && this.AllowFireEditValueChanged)
			{
				_selectedItemChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// UseFont is on only when the editor is enabled, not read-only, has a value and has an
		/// edit command, which matches most of the conditions EditSelectedItem checks before it
		/// runs.
		/// </summary>
		private void CheckTextFontStyle()
		{
			this.BeginUpdate();
            try
            {
				this.Properties.Appearance.Options.UseFont = (this.Enabled && !this.ReadOnly && !this.IsEmpty && this.EditEntityCommand != null);
            }
            finally
            {
				this.EndUpdate();
            }
		}

		#region IReadOnlyCapable Members

		[Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
		[Category("Behavior")]
		[Browsable(true)]
		[DefaultValue(true)]
		public bool InheritReadOnly
		{
			get { return _inheritReadOnly; }
			set
			{
				_inheritReadOnly = value;
			}
		}

		/// <summary>
		/// The value is stored on Properties; read-only forces the disabled visual state but keeps
		/// the text colour WindowText, then the font style is rechecked.
		/// </summary>
		[Browsable(true), Category("Behavior"), DefaultValue(false)]
		public bool ReadOnly
		{
			get { return Properties.ReadOnly; }
			set
			{
				Properties.ReadOnly = value;
				ViewInfo.AllowOverridedState = value;

				this.BeginUpdate();
                try
                {
					ViewInfo.OverridedState = value ? ObjectState.Disabled : ObjectState.Normal;
					ViewInfo.Appearance.ForeColor = SystemColors.WindowText;
                }
                finally
                {
					this.EndUpdate();
                }

				CheckTextFontStyle();
			}
		}

		#endregion
	}

	public abstract class BrariVanLookUpFilterManager
	{
		private object _originalDataSource;
		private bool _filterApplied;

		public bool FilterApplied
		{
			get { return _filterApplied; }
			set { _filterApplied = value; }
		}

		/// <summary>
		/// A null list gives null; otherwise the items that pass CheckFilter are returned in their
		/// original order.
		/// </summary>
		public ArrayList GetFilteredList(IList unfilteredList)
		{
			if (unfilteredList == null)
			{
				return null;
			}

			ArrayList filteredList = new ArrayList(unfilteredList.Count);
			foreach (object item in unfilteredList)
			{
				if (CheckFilter(item))
				{
					filteredList.Add(item);
				}
			}

			return filteredList;
		}

		/// <summary>
		/// Runs only when no filter is applied. It returns early if the data source is not an
		/// IList, and the null list item is always added. The filtered list is used only if allowed
		/// to be empty or it has more than one entry, so 5 items with none passing give a list of 1
		/// that is not applied.
		/// </summary>
		public virtual void ApplyFilter(BrariVanLookUpEdit lookUpEdit, bool allowEmptyFilteredList)
		{
			if (!_filterApplied)
			{
				var bindingSource = lookUpEdit.Properties.BindingSource;
				this._originalDataSource = bindingSource.DataSource;
				var filteredList = this.GetFilteredList(this._originalDataSource as IList);
				if (filteredList == null)
				{
					return;
				}
				if (!filteredList.Contains(lookUpEdit.Properties.NullListItem))
				{
					filteredList.Add(lookUpEdit.Properties.NullListItem);
				}

				if (allowEmptyFilteredList || (filteredList.Count > 1))
				{
					bindingSource.DataSource = filteredList;
					_filterApplied = true;
				}
			}
		}

		/// <summary>
		/// Restores the data source that ApplyFilter saved and marks the filter as removed; it does
		/// nothing if no filter was applied.
		/// </summary>
		public virtual void RemoveFilter(BrariVanLookUpEdit lookUpEdit)
		{
			if (_filterApplied)
			{
				var bindingSource = lookUpEdit.Properties.BindingSource;
				bindingSource.DataSource = this._originalDataSource;
				_filterApplied = false;
			}
		}

		protected abstract bool CheckFilter(object dataSourceElement);
	}
}
