using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms.XPO;
using BrariVan.Core.Localization;
using BrariVan.Core.Security;

namespace BrariVan.Application.Framework.WinForms {
  [LookupBindingProperties("DataSource", "DisplayMember", "ValueMember", "SelectedValue")]
  public class BrariVanLabeledXpoGridLookUpEdit : BrariVanLabeledControl, IReadOnlyCapable, IListControl {
    private const int AddOnTheFlyToolTipMessageId = 766;
    private const string AddOnTheFlyCommandName = "AddOnTheFly";
    protected const int ErrorProviderWidth = 19;
    private bool _isAddOnTheFlyButtonEnabled = true;
    private bool _isAddOnTheFlyEnabled = false;
    private CreateEntityCommand _createEntityCommand = null;
    private SecurableOperation _addOnTheFlySecurableOperation = null;   
    private bool _inheritReadOnly = true;
    private bool _readOnly;
    private System.ComponentModel.IContainer components;
    protected BrariVanGridLookUpEdit gridLookUpEdit;
    protected System.Windows.Forms.Button addOnTheFlyButton;
    private System.Windows.Forms.ToolTip toolTip;

    public BrariVanLabeledXpoGridLookUpEdit() {
      InitializeComponent();
      this.gridLookUpEdit.Properties.AddDefaultButton();
      this.Control = this.gridLookUpEdit;
    }

    #region IListControl

    [AttributeProvider(typeof(IListSource))]
    [DefaultValue(null)]
    [Category("Data")]
    [RefreshPropertiesAttribute(RefreshProperties.Repaint)]
    [Browsable(true)]
    public BrariVanXPServerCollectionSourceBase DataSource {
      set { this.gridLookUpEdit.Properties.DataSource = value; }
      get { return this.gridLookUpEdit.Properties.DataSource; }
    }

    [Browsable(true)]
    [Category("Data")]
    [DefaultValue("")]
    [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public string ValueMember {
      set { this.gridLookUpEdit.Properties.ValueMember = value; }
      get { return this.gridLookUpEdit.Properties.ValueMember; }
    }

    [Browsable(true)]
    [Category("Data")]
    [DefaultValue("")]
    [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public string DisplayMember {
      set { this.gridLookUpEdit.Properties.DisplayMember = value; }
      get { return this.gridLookUpEdit.Properties.DisplayMember; }
    }

    [Bindable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public object SelectedValue {
      set { this.gridLookUpEdit.EditValue = value; }
      get { return this.gridLookUpEdit.EditValue; }
    }
    #endregion

    #region BrariVan Properties

    [Browsable(false)]
    public BrariVanGridLookUpEdit LookUpEdit {
      get { return this.gridLookUpEdit; }
    }

    [Category("Behavior")]
    [DefaultValue(true)]
    [Description("Gets or sets whether the AddOnTheFlyButton is enabled.")]
    [Browsable(true)]
    public bool IsAddOnTheFlyButtonEnabled {
      set {
        _isAddOnTheFlyButtonEnabled = value;
        this.addOnTheFlyButton.Enabled = _isAddOnTheFlyButtonEnabled;
      }
      get { return _isAddOnTheFlyButtonEnabled; }
    }

    [Browsable(false)]
    [DefaultValue(null)]
    public CreateEntityCommand CreateEntityCommand {
      get {
        return _createEntityCommand;
      }
      set {
        _createEntityCommand = value;
        this.EnableAddOnTheFly();
      }
    }

    [Browsable(false)]
    [DefaultValue(null)]
    public SecurableOperation AddOnTheFlySecurableOperation {
      get {
        return _addOnTheFlySecurableOperation;
      }
      set {
        _addOnTheFlySecurableOperation = value;
        this.EnableAddOnTheFly();
      }
    }    

    [Browsable(false)]
    [DefaultValue(null)]
    public OpenLookupTableEntityCommand EditEntityCommand {
      set {
        this.gridLookUpEdit.EditEntityCommand = value;
      }
      get {
        return this.gridLookUpEdit.EditEntityCommand;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override int ErrorIconPadding {
      get {
        int padding = 2;        
        if (this._isAddOnTheFlyEnabled) {
          padding = AddOnTheFlyTotalWidth() + 2;
        }       
        return padding;
      }
    }

    [Bindable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public object SelectedItem {
      set {
        this.gridLookUpEdit.SelectedItem = value;
      }

      get { return this.gridLookUpEdit.SelectedItem; }
    }

    [Browsable(false)]
    public bool IsEmpty { get { return this.gridLookUpEdit.IsEmpty; } }
    #endregion

    #region BrariVan Methods

    public void Clear() {
      this.LookUpEdit.Clear();
    }
    #endregion

    #region BrariVan Event Handlers

    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      if (TDE.IsRunning) {
        if (string.IsNullOrEmpty(ValueMember)) {
          throw new ArgumentException("ValueMember is not defined!");
        }

        if (string.IsNullOrEmpty(DisplayMember)) {
          throw new ArgumentException("DisplayMember is not defined!");
        }
        String addOnTheFlyTooltip = Localization.GetDefaultLocalizer()[AddOnTheFlyToolTipMessageId];
        this.toolTip.SetToolTip(this.addOnTheFlyButton, addOnTheFlyTooltip);
      }
    }

    protected override void LayoutControls() {
      if (this.HasControlAssigned && this.addOnTheFlyButton != null) {
        if (this.HasPaddingForErrorIcon) {
          this.gridLookUpEdit.Width = this.Width - ErrorIconPadding - ErrorProviderWidth;
        } else {
          this.gridLookUpEdit.Width = this.Width - AddOnTheFlyTotalWidth();
        }
        this.gridLookUpEdit.Left = 0;
        if (_isAddOnTheFlyEnabled) {
          int x = this.gridLookUpEdit.Left + this.gridLookUpEdit.Width + this.addOnTheFlyButton.Margin.Left;
          int y = this.addOnTheFlyButton.Location.Y;
          this.addOnTheFlyButton.Location = new Point(x, y);
        }
      }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
      bool result = false;

      if (msg.Msg == 0x100) {
        switch (keyData) {
          case Keys.Space:
          case Keys.Down:
            if (this.LookUpEdit.Focused) {
              result = this.LookUpEdit.InvokePopupByKey();
            }

            break;
          case Keys.Insert:
            if (this._isAddOnTheFlyEnabled) {
              AddEntityOnTheFly();
              result = true;
            }

            break;
        }
      }
      return result || base.ProcessCmdKey(ref msg, keyData);
    }
    #endregion

    #region Events

    [Category("Action")]
    public event EventHandler BeforeAddOnTheFly;

    [Category("Action")]
    public event AddingNewEventHandler AfterAddOnTheFly;

    public event EventHandler EditValueChanged {
      add {
        LookUpEdit.EditValueChanged += value;
      }
      remove {
        LookUpEdit.EditValueChanged -= value;
      }
    }

    #endregion

    #region Control Event Handlers

    private void addOnTheFlyButton_Click(object sender, EventArgs e) {
      this.AddEntityOnTheFly();
    }

    private void lookUpEdit_EditValueChanged(object sender, EventArgs e) {
      this.OnControlDirtied();
    }

    #endregion

    #region Private Methods

    protected int AddOnTheFlyTotalWidth() {
      int width = 0;

      if (_isAddOnTheFlyEnabled) {
        width = this.addOnTheFlyButton.Margin.Left + this.addOnTheFlyButton.Width;
      }
      return width;
    }

    private void AddEntityOnTheFly() {
      if (this.Enabled && !this.ReadOnly && this._isAddOnTheFlyButtonEnabled) {
        object newEntity = null;
        using (var cursor = new WaitCursor()) {
          RaiseBeforeAddOnTheFly();
          newEntity = CreateEntity();
          if (newEntity != null) {
            this.gridLookUpEdit.RefreshData();
          }
          RaiseAfterAddOnTheFly(newEntity);
        }
      }
    }

    private object CreateEntity() {
      object newEntity = null;
      CommandExecutionEventArgs args = new CommandExecutionEventArgs(AddOnTheFlyCommandName);
      CreateEntityCommand.Execute(this, args);
      if (!args.Cancel) {
        newEntity = CreateEntityCommand.NewEntityInfo ?? CreateEntityCommand.NewEntity;
      }      
      return newEntity;
    }

    private void RaiseBeforeAddOnTheFly() {      
      if (BeforeAddOnTheFly != null) {
        BeforeAddOnTheFly(this, EventArgs.Empty);
      }
    }

    protected virtual void RaiseAfterAddOnTheFly(object newEntity) {      
      if (AfterAddOnTheFly != null) {
        AfterAddOnTheFly(this, new AddingNewEventArgs(newEntity));
      }
    }

    private void EnableAddOnTheFly() {
      if (this.CreateEntityCommand != null && _addOnTheFlySecurableOperation != null) {
        bool visible = TDE.Security.IsAuthorized(TDE.Credentials, this.AddOnTheFlySecurableOperation, SecurableOperationPermission.New);
        this._isAddOnTheFlyEnabled = !this.CreateEntityCommand.Enabled ? false : visible;
        this.addOnTheFlyButton.Visible = _isAddOnTheFlyEnabled;
        LayoutControls();
      } else if (_isAddOnTheFlyEnabled) {
        this._isAddOnTheFlyEnabled = false;
        this.addOnTheFlyButton.Visible = false;
        LayoutControls();
      }
    }

    #endregion

    #region IInheritReadOnlyGateKeeper Members

    [DefaultValue(true)]
    [Category("Behavior")]
    [Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
    [Browsable(true)]
    public bool InheritReadOnly {
      get { return _inheritReadOnly; }
      set { _inheritReadOnly = value; }
    }

    #endregion

    #region IReadOnlyCapable Members

    [DefaultValue(false)]
    [Category("Behavior")]
    [Browsable(true)]
    public virtual bool ReadOnly {
      get {
        return _readOnly;
      }
      set {
        _readOnly = value;
        this.gridLookUpEdit.ReadOnly = _readOnly;        
        this.addOnTheFlyButton.Enabled = !_readOnly;        
      }
    }
    #endregion

    public int ItemCount {
      get { return ((BrariVanLookUpEdit)Control).ItemCount; }
    }

    #region Designer-Generated Code

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.gridLookUpEdit = new BrariVan.Application.Framework.WinForms.BrariVanGridLookUpEdit();
      this.addOnTheFlyButton = new System.Windows.Forms.Button();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // gridLookUpEdit
      // 
      this.gridLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.gridLookUpEdit.ItemIndex = -1;
      this.gridLookUpEdit.Location = new System.Drawing.Point(0, 15);
      this.gridLookUpEdit.Margin = new System.Windows.Forms.Padding(0);
      this.gridLookUpEdit.Name = "gridLookUpEdit";
      this.gridLookUpEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
      this.gridLookUpEdit.Properties.Appearance.Options.UseFont = true;
      this.gridLookUpEdit.Properties.DataSource = null;
      this.gridLookUpEdit.Properties.FilterOperator = null;
      this.gridLookUpEdit.Size = new System.Drawing.Size(177, 20);
      this.gridLookUpEdit.TabIndex = 1;
      this.gridLookUpEdit.EditValueChanged += new System.EventHandler(this.lookUpEdit_EditValueChanged);
      // 
      // addOnTheFlyButton
      // 
      this.addOnTheFlyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.addOnTheFlyButton.BackgroundImage = BrariVan.Application.Framework.WinForms.Properties.Resources.AddOnTheFly;
      this.addOnTheFlyButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.addOnTheFlyButton.CausesValidation = false;
      this.addOnTheFlyButton.Location = new System.Drawing.Point(180, 15);
      this.addOnTheFlyButton.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.addOnTheFlyButton.Name = "addOnTheFlyButton";
      this.addOnTheFlyButton.Size = new System.Drawing.Size(20, 20);
      this.addOnTheFlyButton.TabIndex = 2;
      this.addOnTheFlyButton.TabStop = false;
      this.addOnTheFlyButton.Visible = false;
      this.addOnTheFlyButton.Click += new System.EventHandler(this.addOnTheFlyButton_Click);
      // 
      // BrariVanLabeledXpoGridLookUpEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gridLookUpEdit);
      this.Controls.Add(this.addOnTheFlyButton);
      this.MaximumSize = new System.Drawing.Size(1000, 35);
      this.MinimumSize = new System.Drawing.Size(35, 35);
      this.Name = "BrariVanLabeledXpoGridLookUpEdit";
      this.Controls.SetChildIndex(this.addOnTheFlyButton, 0);
      this.Controls.SetChildIndex(this.gridLookUpEdit, 0);
      ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit.Properties)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

  }
}
