using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Data;
using BrariVan.Utility.Common;
using BrariVan.Core.FileStorage;
using BrariVan.Core.Security;
using BrariVan.Core.BOM;
using BrariVan.Core.Configuration;

using BrariVan.Core.Search;


using BrariVan.Core.Credential;
using BrariVan.Core.Localization;
using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms
{
	[LookupBindingProperties("DataSource", "DisplayMember", "ValueMember", "SelectedValue")]
	public class BrariVanLabeledComboBox: BrariVanLabeledControl, IReadOnlyCapable
	{
		private const int AddOnTheFlyToolTipMessageId = 766;
		private const int InvalidSelectionErrorMessageId = 750;

		private const string SelectedItemBindingName = "SelectedItem";
        private const string AddOnTheFlyCommandName = "AddOnTheFly";
		protected const int ErrorProviderWidth = 19;
		private bool _isAddOnTheFlyButtonEnabled = true;
		private bool _isAddOnTheFlyEnabled;
		private DateTime lastClick = DateTime.Now;
		private bool _isValidationEnabled = true;
		private string _nullElementText = string.Empty;
		private bool _updateCollection = true;
		private CreateEntityCommand _createEntityCommand;
		private SecurableOperation _addOnTheFlySecurableOperation;
		private bool _inheritReadOnly = true;
		private object _nullListItem;

		private System.ComponentModel.IContainer components;
		protected BrariVanLinkableComboBox comboBox;
		private System.Windows.Forms.ToolTip toolTip;
		protected System.Windows.Forms.Button addOnTheFlyButton;

		public event EventHandler SelectedIndexChanged
		{
			add
			{
				ComboBox.SelectedIndexChanged += value;
			}
			remove
			{
				ComboBox.SelectedIndexChanged -= value;
			}

		}

		private bool _isHyperLink;

		[Category("Action")]
		public event EventHandler HyperLinkDoubleClick
		{
			add
			{
				this.ComboBox.HyperLinkDoubleClick += value;
			}
			remove
			{
				this.ComboBox.HyperLinkDoubleClick -= value;
			}
		}

		[Category("Action")]
		public event EventHandler AfterHyperLinkDoubleClick
		{
			add
			{
				this.ComboBox.AfterHyperLinkDoubleClick += value;
			}
			remove
			{
				this.ComboBox.AfterHyperLinkDoubleClick -= value;
			}
		}

		[Category("Action")]
		public event EventHandler BeforeAddOnTheFly;

		[Category("Action")]
		public event EventHandler AfterAddOnTheFly;


		public BrariVanLabeledComboBox()
		{
			InitializeComponent();
			Control = comboBox;
			comboBox.Resize += new EventHandler(comboBox_Resize);
		}

        public void SortList()
        {
            object currentSelection = this.SelectedItem;
            IBindingList dataSource = this.ComboBox.DataSource as IBindingList;

            SortBindingList(dataSource);

            // preserve current selection
            this.SelectedItem = currentSelection;
        }

		public override void SetDefault()
		{
			if (ValueUtility.IsEmptyOrNullString(this.Text) && !ValueUtility.IsEmptyOrNullString(this.DefaultValue))
			{
				int index = this.IndexOfValue(DefaultValue);
				if (index >= 0)
				{
					this.ComboBox.SelectedIndex = index;
				}
			
				// Update Binding
				Binding selectedValueBinding = this.DataBindings["SelectedValue"];
				if (selectedValueBinding != null)
				{
                    selectedValueBinding.WriteValue();
				}
			
				Binding selectedItemBinding = this.DataBindings[SelectedItemBindingName];
				if (selectedItemBinding != null)
				{
					selectedItemBinding.WriteValue();
				}
			}
		}

		private int IndexOfValue(string stringValue)
		{
			int index = -1;
			if (this.ComboBox.Items.Count > 0)
			{
				PropertyInfo property = this.ComboBox.Items[0].GetType().GetProperty(this.DisplayMember);
				if (property != null)
				{
					for (int i = 0; i < this.ComboBox.Items.Count; i++)
					{
						object value = property.GetValue(this.ComboBox.Items[i], null);
						string objectStringValue = value == null ? null : value.ToString();
						if (objectStringValue == stringValue)
						{
							index = i;
							break;
						}
					}
				}
			}
			return index;
		}
		
		protected override void LayoutControls()
		{
			// When the Control property is not set, miscalculation occurs. 
            if (HasControlAssigned && addOnTheFlyButton != null)
			{
				if (HasPaddingForErrorIcon)
				{
					comboBox.Width = Width - this.ErrorIconPadding - BrariVanLabeledComboBox.ErrorProviderWidth;
				}
				else
				{
					comboBox.Width = Width - AddOnTheFlyTotalWidth();
				}

				if (_isAddOnTheFlyEnabled)
				{
					// Adjust the location of the button.
					int xVal = comboBox.Width + addOnTheFlyButton.Margin.Left;
					int yVal = addOnTheFlyButton.Location.Y;
					Point location = new Point(xVal, yVal);
					addOnTheFlyButton.Location = location;

				}
			}
		}

		protected int AddOnTheFlyTotalWidth()
		{
			int width = 0;

			if (_isAddOnTheFlyEnabled)
			{
				width = addOnTheFlyButton.Margin.Left + addOnTheFlyButton.Width;
			}

			return width;
		}

		private void comboBox_TextChanged(object sender, EventArgs e)
		{
			OnControlDirtied();
		}
		
		private void SortBindingList(IBindingList bindingList)
		{
			if (bindingList != null && bindingList.Count > 0 && bindingList.SupportsSorting)
			{
				object entity = bindingList[0];

				// Get the properties of the given entity...
				PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(entity);
				PropertyDescriptor propertyDescriptor = propertyDescriptors.Find(this.DisplayMember, true);

				bindingList.ApplySort(propertyDescriptor, ListSortDirection.Ascending);
				EnsureNullListItemIsFirstItemInBindingList(bindingList);
			}
		}

        private void EnableAddOnTheFly()
        {
            if (this.CreateEntityCommand != null && this._addOnTheFlySecurableOperation != null)
            {
                bool isAuthorized = AOM.TDE.Security.IsAuthorized(AOM.TDE.Credentials, this.AddOnTheFlySecurableOperation, SecurableOperationPermission.Read);

                _isAddOnTheFlyEnabled = this.CreateEntityCommand.Enabled ? isAuthorized : false;

                this.addOnTheFlyButton.Visible = _isAddOnTheFlyEnabled;

                LayoutControls();
            }
            else if (_isAddOnTheFlyEnabled)
            {
                _isAddOnTheFlyEnabled = false;
                this.addOnTheFlyButton.Visible = false;
                LayoutControls();
            }
        }
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			if (TDE.IsRunning)
			{
				this.ComboBox.IsHyperLink = this.IsHyperLink;

				string addOnTheFlyToolTipMessage = Localization.GetDefaultLocalizer()[AddOnTheFlyToolTipMessageId];
				this.toolTip.SetToolTip(this.addOnTheFlyButton, addOnTheFlyToolTipMessage);
				// Cannot do this at Designtime as the instance is
				// not valid!!
				comboBox.DataSourceChanged += new EventHandler(ComboBox_DataSourceChanged);

				if (this.ParentForm != null)
				{
					ValidatorManager.RegisterCustomValidator((BrariVanForm)ParentForm, this, InvalidSelectionErrorMessageId, new CustomValidator.ValidatingEventHandler(comboBoxValidator_Validating));
				}
			}
		}

		private void ComboBox_DataSourceChanged(object sender, EventArgs e)
		{
            if (this.IsBindingEnabled)
			{
				DataBindings[SelectedItemBindingName].ReadValue();
			}
		}

		[Browsable(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Category("Data")]
		[DefaultValue("")]
		[AttributeProvider(typeof(IListSource))]
		public object DataSource
		{
			get
			{
				return comboBox.DataSource;
			}
			set
			{
				if (!DesignMode)
				{
					NullListItem = null;
				    IBindingList bindingList = value as IBindingList;
					if (bindingList != null)
					{
						IBOMCollection col = value as IBOMCollection;
						if (col != null)
						{
							object nulListElement = col.GetNullRepresentation(_nullElementText);
							if (nulListElement != null && !bindingList.Contains(nulListElement))
							{
								bindingList.Insert(0, nulListElement);
							}

							NullListItem = nulListElement;
						}
					}

					Binding selectedItemBinding = comboBox.DataBindings[SelectedItemBindingName];
					if (selectedItemBinding != null)
					{
					    selectedItemBinding.NullValue = NullListItem;
						selectedItemBinding.DataSourceNullValue = null;
					}

					IBindingList previousList = comboBox.DataSource as IBindingList;
					if (previousList != null)
					{
						previousList.ListChanged -= bindingList_ListChanged;
					}

					comboBox.DataSource = value;

					if (bindingList != null)
					{
					    bindingList.ListChanged -= bindingList_ListChanged;
						bindingList.ListChanged += bindingList_ListChanged;
					}
				}
			}
		}

		private void bindingList_ListChanged(object sender, ListChangedEventArgs e)
		{
            if (e.ListChangedType == ListChangedType.Reset && IsBindingEnabled)
			{
				DataBindings[SelectedItemBindingName].ReadValue();
			}
		}

		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
			 typeof(UITypeEditor))]
		[TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Category("Data")]
		[DefaultValue("")]
		public string DisplayMember
		{
			get
			{
				return comboBox.DisplayMember;
			}
			set
			{
				comboBox.DisplayMember = value;
			}
		}

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(true)]
        public object SelectedItem
        {
            get
            {
                return this.comboBox.SelectedItem;
            }
            set
            {
                this.comboBox.SelectedItem = value;
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public int SelectedIndex
		{
			get
			{
				return comboBox.SelectedIndex;
			}
			set
			{
				comboBox.SelectedIndex = value;
			}
		}

		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DefaultValue("")]
		public object SelectedValue
		{
			get
			{
				return comboBox.SelectedValue;
			}
			set
			{
				comboBox.SelectedValue = value;
			}
		}

		[Browsable(true)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
			 typeof(UITypeEditor))]
		[Category("Data")]
		[DefaultValue("")]
		public string ValueMember
		{
			get
			{
				return comboBox.ValueMember;
			}
			set
			{
				comboBox.ValueMember = value;
			}
		}
		
		[Category("Behavior")]
		[Description("Should the control add the new item to the collection of existing items after succesful add-on-the-fly operation")]
		[DefaultValue(true)]
		[Browsable(true)]
		public virtual bool UpdateCollection
		{
			get
			{
				return _updateCollection;
			}
			set
			{
				_updateCollection = value;
			}
		}

		[Browsable(false)]
		public BrariVanLinkableComboBox ComboBox
		{
			get
			{
				return comboBox;
			}
		}

		[Browsable(true)]
		public System.Windows.Forms.ComboBox.ObjectCollection Items
		{
			get
			{
				return comboBox.Items;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		[DefaultValue(AutoCompleteMode.SuggestAppend)]
		public System.Windows.Forms.AutoCompleteMode AutoCompleteMode
		{
			get
			{
				return comboBox.AutoCompleteMode;
			}
			set
			{
				comboBox.AutoCompleteMode = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		[DefaultValue(AutoCompleteSource.ListItems)]
		public System.Windows.Forms.AutoCompleteSource AutoCompleteSource
		{
			get
			{
				return comboBox.AutoCompleteSource;
			}
			set
			{
				comboBox.AutoCompleteSource = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(false)]
		public bool IsHyperLink 
		{
			get 
			{ 
				return _isHyperLink; 
			}
			set 
			{ 
				_isHyperLink = value; 
			}
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		public ComboBoxStyle DropDownStyle
		{
			get
			{
				return comboBox.DropDownStyle;
			}
			set
			{
				comboBox.DropDownStyle = value;
			}
		}

		[Browsable(false)]
		[DefaultValue(null)]
		public OpenLookupTableEntityCommand EditEntityCommand
		{
			get
			{
				return comboBox.EditEntityCommand;
			}
			set
			{
				comboBox.EditEntityCommand = value;
			}
		}

		[Browsable(false)]
		[DefaultValue(null)]
		public CreateEntityCommand CreateEntityCommand
		{
			get
			{
				return _createEntityCommand;
			}
			set
			{
				_createEntityCommand = value;
				EnableAddOnTheFly();
			}
		}

        [DefaultValue(null)]
		[Browsable(false)]
		public SecurableOperation AddOnTheFlySecurableOperation
		{
			get
			{
				return _addOnTheFlySecurableOperation;
			}
			set
			{
				_addOnTheFlySecurableOperation = value;
				EnableAddOnTheFly();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int ErrorIconPadding
		{
			get
			{
				int iconPadding = 2;
				if (_isAddOnTheFlyEnabled)
				{
					iconPadding = AddOnTheFlyTotalWidth() + 2;
				}
				return iconPadding;
			}
		}

		[DefaultValue(null)]
		[Browsable(false)]
		public object NullListItem
		{
			get { return _nullListItem; }
			private set
			{
				_nullListItem = value;
                this.ComboBox.NullListItem = this._nullListItem;
			}
		}

		private bool HasSelectedItemBinding
		{
			get
			{
				return (this.comboBox.DataBindings[SelectedItemBindingName] != null);
			}
		}

		[Browsable(false)]
		[ReadOnly(true)]
		public override int MaxFieldLength
		{
			get
			{
				return this.ComboBox.MaxLength;
			}
			set
			{
				this.ComboBox.MaxLength = value;
			}
		}

		public bool IsBindingEnabled
		{
			get
			{
				bool isBindingEnabled = false;
				Binding selectedItemBinding = this.DataBindings[SelectedItemBindingName];
				if (selectedItemBinding != null)
				{
					isBindingEnabled = selectedItemBinding.ControlUpdateMode != ControlUpdateMode.Never;
				}
				return isBindingEnabled;
			}
		}

		/// <summary>
		/// Indicates whether the control should inherit its ReadOnly property setting
		/// from the parent form.
		/// </summary>
		/// <remarks>
		/// <para>
		/// If false, the control will allow individual setting of the ReadOnly property, 
		/// regardless of the parent form's ReadOnly setting. If true and the parent form 
		/// is a BrariVanForm, the control's ReadOnly property will be true when the 
		/// parent form's ReadOnly property is set to true.  If true and the parent 
		/// form is  NOT a BrariVanForm, the control's ReadOnly property can be set 
		/// individually without restriction.
		/// </para>
		/// </remarks>
		[DefaultValue(true)]
		[Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
		[Category("Behavior")]
		[Browsable(true)]
		public bool InheritReadOnly
		{
			get { return _inheritReadOnly; }
			set { _inheritReadOnly = value; }
		}

		private bool _readOnly = false;
		[DefaultValue(false)]
		[Category("Behavior")]
		[Browsable(true)]
		public virtual bool ReadOnly
		{
			get { return _readOnly; }
			set
			{
				_readOnly = value;
				comboBox.Enabled = !ReadOnly;
				addOnTheFlyButton.Enabled = !ReadOnly;
			}
		}

		[DefaultValue(true)]
		[Category("Behavior")]
		[Browsable(true)]
		public bool IsValidationEnabled
		{
			get
			{
				return _isValidationEnabled;
			}
			set
			{
				_isValidationEnabled = value;
			}
		}

		[Browsable(true)]
		[DefaultValue("")]
		[Category("Appearance")]
		[Description("Text for NullListItem.")]
		public string NullElementText
		{
			get
			{
				return _nullElementText;
			}
			set
			{
				_nullElementText = value;
			}
		}

		[DefaultValue(true)]
		[Browsable(true)]
		[Category("Behavior")]
		[Description("If false, the button will be visible, but disabled")]
		public bool IsAddOnTheFlyButtonEnabled
		{
			get
			{
				return _isAddOnTheFlyButtonEnabled;
			}
			set
			{
				_isAddOnTheFlyButtonEnabled = value;
                this.addOnTheFlyButton.Enabled = _isAddOnTheFlyButtonEnabled;
			}
		}

		private void comboBox_Resize(object sender, EventArgs e)
		{
			if (comboBox.Created && !comboBox.Focused)
			{
				comboBox.Select(0, 0);
			}
		}

		private void SelectNullListItem()
		{
            if (this._nullListItem != null)
			{
				this.SelectedItem = this._nullListItem;
			}
			else
			{
				if (this.DropDownStyle != ComboBoxStyle.DropDownList)
				{
					this.SelectedIndex = -1;
				}
			}
		}

		// Pressing the delete key should reset the control only of the drop down style is set to
		// DropDownList. If the drop down style is DrowDown, then pressing the delete key
		// will delete the text in the edit portion and will reset the control based upon
		// the entered text when the control loses focus.
		private void comboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.DropDownStyle == ComboBoxStyle.DropDownList && e.KeyCode == Keys.Delete)
			{
				SelectNullListItem();
			}
		}
		
		protected override bool ProcessCmdKey(ref Message m, Keys k)
		{
			bool handled = false;
			if (m.Msg == 0x100)
			{
				if ((k == Keys.Return) && ComboBox.DroppedDown == true)
				{
					ComboBox.DroppedDown = false;
					handled = true;
				}
				else if (k == Keys.Insert && _isAddOnTheFlyEnabled )
				{
					this.AddEntityOnTheFly();
					handled = true;
				}
			}
			if (handled)
			{
				return true;
			}
			return base.ProcessCmdKey(ref m, k);
		}
		
		private void comboBox_Enter(object sender, EventArgs e)
		{
			comboBox.SelectAll();
		}

		private void comboBoxValidator_Validating(object sender, ValidatingCancelEventArgs e)
		{
			// This is needed to overcome the first chance exception.  If the handle is not
			// created yet, then ignore the code that tries to execute on it (in DropDownStyle property).
			if (this.IsHandleCreated && this.IsValidationEnabled && this.DropDownStyle == ComboBoxStyle.DropDown)
			{
				bool isInvalidValue = comboBox.Enabled && (comboBox.SelectedIndex == -1);
				if (isInvalidValue)
				{
					this.DisableBinding();
					e.ValidationStatus = ControlValidationStatus.Error;
				}
				else
				{
					EnableBinding();
				}
			}
		}
		
		// The null list item should always be the first item in the collection.
		private void EnsureNullListItemIsFirstItemInBindingList(IBindingList bindingList)
		{
			if (bindingList != null && this.HasSelectedItemBinding && NullListItem != null && bindingList.IndexOf(this.NullListItem) > 0)
			{
				bindingList.Remove(this.NullListItem);
				bindingList.Insert(0, this.NullListItem);
			}
		}

		// Converting from compenent art combo, which supports user typing 
		// to the WinForms combo that does not.  We need to manually set the selected item
		// to blank when text is removed by the user when not in databound mode.
        private void SetComboBoxSelectedItem(string textValue)
        {
            if (string.IsNullOrEmpty(textValue))
            {
                this.SelectNullListItem();
            }
            else
            {
                this.ComboBox.Text = textValue;
            }
		}

		private void comboBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			HideDropDownList();
		}

		private void HideDropDownList()
		{
			if (ComboBox.AutoCompleteMode == AutoCompleteMode.Suggest || ComboBox.AutoCompleteMode == AutoCompleteMode.SuggestAppend)
			{
				int savedSelectionStart = ComboBox.SelectionStart;
				ComboBox.DroppedDown = false;
				if (ComboBox.DropDownStyle != ComboBoxStyle.DropDownList)
				{
					ComboBox.SelectionStart = savedSelectionStart;
				}
			}
		}

		private void EnableBinding()
		{
			Binding dataBinding = this.DataBindings[SelectedItemBindingName];
			if (dataBinding != null && dataBinding.ControlUpdateMode != ControlUpdateMode.OnPropertyChanged)
			{
				dataBinding.WriteValue();
				dataBinding.ControlUpdateMode = ControlUpdateMode.OnPropertyChanged;
			}
		}

		private void DisableBinding()
		{
			Binding dataBinding = this.DataBindings[SelectedItemBindingName];
			if (dataBinding != null)
			{
				dataBinding.ControlUpdateMode = ControlUpdateMode.Never;
			}
		}
		
		private void addOnTheFlyButton_Click(object sender, EventArgs e)
		{
			this.AddEntityOnTheFly();
		}


		private void AddEntityOnTheFly()
		{
			if (!_isAddOnTheFlyButtonEnabled)
			{
				return;
			}
			using (new WaitCursor())
			{
				OnBeforeAddOnTheFly(new EventArgs());

				object entity = CreateEntity(Text);
				if (entity != null && _updateCollection)
				{
					IBindingList bindingList = this.DataSource as IBindingList;
					if (bindingList != null)
					{
						if (bindingList is IClonableCollection)
						{
							ComboBox.DisableEvents();
							DataSource = ((IClonableCollection)bindingList).Clone() as IBindingList;
							bindingList.Add(entity);
							this.SortBindingList(bindingList);
							DataSource = bindingList;
							ComboBox.EnableEvents();
						}
						else
						{
							bindingList.Add(entity);
							this.SortBindingList(bindingList);
						}

						EnableBinding();

						// Need to set the Text property so the SelectedItem will change...
						string entityPropertyValue = GetDisplayMemberPropertyValueFromEntity(entity);
						SetComboBoxSelectedItem(entityPropertyValue);
					}
					// This will be done by the databinding mgr when the DataBindings of the combo is
					// disabled.
					// Instintualy seams like we should call the refresh() first, but we cannot 
					// there because this will trigger write() that will cause the add-on-the-fly
					// validation to fail (due to the create command is deactivated at this point).
					// If the form is not in edit/new mode, that there are no bindings and we need to 
					// explicitly cause the binding to be flushed.
					if (IsBindingEnabled)
					{
						DataBindings[SelectedItemBindingName].WriteValue();
					}

					// Clear BrariVanErrorProvider
					((BrariVanForm)ParentForm).SetError(this, "");
				}
				OnAfterAddOnTheFly(new EventArgs());
			}
		}

		private string GetDisplayMemberPropertyValueFromEntity(object entity)
		{
			PropertyDescriptor propertyDescriptor = this.GetDisplayMemberPropertyDescriptor(entity);
			return propertyDescriptor.GetValue(entity).ToString();
		}

		private PropertyDescriptor GetDisplayMemberPropertyDescriptor(object entity)
		{
			PropertyDescriptorCollection propDescriptors = TypeDescriptor.GetProperties(entity);
			PropertyDescriptor propertyDescriptor = propDescriptors.Find(this.DisplayMember, true);
			return propertyDescriptor;
		}

		private void OnBeforeAddOnTheFly(EventArgs e)
		{
			if (BeforeAddOnTheFly != null)
			{
				BeforeAddOnTheFly(this, e);
			}
		}

		private void OnAfterAddOnTheFly(EventArgs e)
		{
			if (AfterAddOnTheFly != null)
			{
				AfterAddOnTheFly(this, e);
			}
		}

		private object CreateEntity(string entityName)
		{
			object entity = null;

            CommandExecutionEventArgs args = new CommandExecutionEventArgs(BrariVanLabeledComboBox.AddOnTheFlyCommandName);
			this.CreateEntityCommand.EntityName = entityName;
			this.CreateEntityCommand.Execute(this, args);
			if (!args.Cancel)
			{
				entity = this.CreateEntityCommand.NewEntityInfo != null ? this.CreateEntityCommand.NewEntityInfo : this.CreateEntityCommand.NewEntity;
			}

			return entity;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && comboBox != null)
			{
				IBindingList currentList = comboBox.DataSource as IBindingList;
				if (currentList != null)
				{
					currentList.ListChanged -= bindingList_ListChanged;
				}
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			this.comboBox = new BrariVanLinkableComboBox();
			this.toolTip = new global::System.Windows.Forms.ToolTip(this.components);
			this.addOnTheFlyButton = new global::System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboBox
			// 
			this.comboBox.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
			this.comboBox.AutoCompleteMode = global::System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBox.AutoCompleteSource = global::System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox.FormattingEnabled = true;
			this.comboBox.InheritReadOnly = false;
			this.comboBox.IsHyperLink = false;
			this.comboBox.Location = new global::System.Drawing.Point(0, 15);
			this.comboBox.Margin = new global::System.Windows.Forms.Padding(0);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new global::System.Drawing.Size(177, 21);
			this.comboBox.TabIndex = 1;
			this.comboBox.Enter += new global::System.EventHandler(this.comboBox_Enter);
			this.comboBox.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            this.comboBox.TextChanged += new System.EventHandler(this.comboBox_TextChanged);
			this.comboBox.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
			// 
			// addOnTheFlyButton
			// 
			this.addOnTheFlyButton.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
			this.addOnTheFlyButton.BackgroundImage = global::BrariVan.Application.Framework.WinForms.Properties.Resources.AddOnTheFly;
			this.addOnTheFlyButton.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Center;
			this.addOnTheFlyButton.CausesValidation = false;
			this.addOnTheFlyButton.Location = new global::System.Drawing.Point(179, 15);
			this.addOnTheFlyButton.Margin = new global::System.Windows.Forms.Padding(2, 0, 0, 0);
			this.addOnTheFlyButton.Name = "addOnTheFlyButton";
			this.addOnTheFlyButton.Size = new global::System.Drawing.Size(21, 21);
			this.addOnTheFlyButton.TabIndex = 2;
			this.addOnTheFlyButton.TabStop = false;
			this.addOnTheFlyButton.UseVisualStyleBackColor = true;
            this.addOnTheFlyButton.Visible = false;
			this.addOnTheFlyButton.Click += new global::System.EventHandler(this.addOnTheFlyButton_Click);
			// 
			// BrariVanLabeledComboBox
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.addOnTheFlyButton);
			this.Controls.Add(this.comboBox);
			this.Name = "BrariVanLabeledComboBox";
			this.Size = new global::System.Drawing.Size(200, 36);
			this.Controls.SetChildIndex(this.comboBox, 0);
			this.Controls.SetChildIndex(this.addOnTheFlyButton, 0);
			this.ResumeLayout(false);

		}

		#endregion

	}
}
