/*
 * Generic modal editor for one text property of a business object, with a check that the new name
 * is unique in the database. The caller supplies metadata ids through SingleItemEditHelper, the
 * property name to bind, and three delegates: a finder that looks objects up by name, a persist
 * action and a change notifier. PreBindFormToData makes entering the accept button trigger
 * validation. BindFormToData ties the text box to FieldToBind on the editing object, and
 * PostBindFormToData registers a validator that queries the finder and flags duplicates. Persist
 * and NotifyEditableObjectChanged hand the editing object to the supplied delegates after the base
 * work.
 */
using System;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using System.ComponentModel;
using System.Reflection;
using System.Reflection.Emit;

namespace BrariVan.Application.Framework.WinForms
{
    public class SingleFieldEditDialog<EditingItemType> : BrariVanDialog where EditingItemType : IBOMObject
    {
        /// <summary>
        /// The finder returns every stored object whose name matches; IsDuplicate decides from how
        /// many come back.
        /// </summary>
        public delegate BindingCollection<EditingItemType> FinderMethod(DBSession dbSession, string name);
        public delegate void PersistMethod(DBSession dbSession, EditingItemType editingItem);
        public delegate void NotifyMethod(EditingItemType editingItem, EditableObjectChangeType editableObjectChangeType);

        private EditingItemType _editingItem;
        private FinderMethod _finderMethod;
        private PersistMethod _persistMethod;
        private NotifyMethod _notifyMethod;
        private string _fieldToBind;

        /// <summary>
        /// Stays -1 until the constructor copies the helper's DuplicateError id. That id is given
        /// to the validator as its message id.
        /// </summary>
        private int _itemNameNotUnique = -1;

        public SingleFieldEditDialog(IEditableObject editabeObject, EditableObjectChangeType editableObjectChangeType,
                                        SingleItemEditHelper singleItemHelper,
                                        FinderMethod finderMethod, PersistMethod persistMethod, NotifyMethod notifyMethod, int helpContextId)
            : base(editabeObject, editableObjectChangeType)
        {
            InitializeComponent();

            // EditableObject comes from the base constructor; the cast throws if it is not an
            // EditingItemType.
            _editingItem = (EditingItemType) this.EditableObject;
            this._finderMethod = finderMethod;
            this._persistMethod = persistMethod;
            this._notifyMethod = notifyMethod;

            // BindFormToData binds the text box against this property name.
            this.FieldToBind = singleItemHelper.FieldName;
            HelpContextId = helpContextId;
            this.FormMetadataId = singleItemHelper.FormTitle;
            _itemNameNotUnique = singleItemHelper.DuplicateError;

            // These ids replace the -1 metadata ids that the designer gave the label, text box and
            // buttons.
            SetMetadataId(this.descriptionTextBox, singleItemHelper.TextBoxCaption);
            SetMetadataId(this.workOrderNoteDescriptionLabel, singleItemHelper.Description);
            SetMetadataId(this.dialogButtonBar1.AcceptButton, singleItemHelper.AcceptButton);
            SetMetadataId(this.dialogButtonBar1.CancelButton, singleItemHelper.CancelButton);
            SetMetadataId(this.dialogButtonBar1.HelpButton, singleItemHelper.HelpButton);
        }

        public string FieldToBind
        {
            get { return _fieldToBind; }
            set { _fieldToBind = value; }
        }

        protected override void PreBindFormToData()
        {
            base.PreBindFormToData();
            // Validating when focus enters the accept button shows a duplicate error before the
            // click is handled.
            this.dialogButtonBar1.AcceptButton.Enter += AcceptButton_Enter;
        }

        protected override void BindFormToData()
        {
            base.BindFormToData();

            // With OnValidation, the typed text reaches the object only when the text box
            // validates; a null value is shown as an empty string.
            this.descriptionTextBox.DataBindings.Add(new System.Windows.Forms.Binding(TextBindingName, this.EditingItemTypeBindingSource, FieldToBind, true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            
            // The data source is set after the binding is added, replacing the type assigned in
            // InitializeComponent with the actual object being edited.
            EditingItemTypeBindingSource.DataSource = _editingItem;
        }

        protected override void PostBindFormToData()
        {
            base.PostBindFormToData();
            ValidatorManager.RegisterCustomValidator(this, this.descriptionTextBox, _itemNameNotUnique, new CustomValidator.ValidatingEventHandler(descriptionValidator_Validating));
         }

        private void AcceptButton_Enter(object sender, EventArgs e)
        {
            this.ValidateChildren();
        }

        public override void Persist()
        {
            base.Persist();
            InvokePersistMethod(this.DBSession, _editingItem);
        }

        public override void NotifyEditableObjectChanged(EditableObjectChangeType editableObjectChangeType)
        {
            base.NotifyEditableObjectChanged(editableObjectChangeType);
            InvokeNotifyMethod(_editingItem, editableObjectChangeType);
        }

        private void dialogButtonBar1_AcceptButtonClick(object sender, EventArgs e)
        {
            SaveAndClose();
        }

        private void dialogButtonBar1_CancelButtonClick(object sender, EventArgs e)
        {
            CancelAndClose();
        }

        private void dialogButtonBar1_HelpButtonClick(object sender, EventArgs e)
        {
            Help();
        }

        /// <summary>
        /// Blank or whitespace-only text skips the database check. Otherwise the status is set to
        /// Error only for a duplicate and is left untouched in every other case.
        /// </summary>
        private void descriptionValidator_Validating(object sender, ValidatingCancelEventArgs e)
        {
            var typedText = descriptionTextBox.Text.Trim();
            if (typedText != string.Empty)
            {
                if (IsDuplicate(typedText))
                {
                    e.ValidationStatus = ControlValidationStatus.Error;
                }
            }
        }

        /// <summary>
        /// Reads a public property named Id through reflection and unboxes it, so the object's type
        /// must expose Id as an int.
        /// </summary>
        private int GetObjectId(Object obj)
        {
            System.Type t = obj.GetType();
            PropertyInfo pi = t.GetProperty("Id");
            int id = (int)pi.GetValue(obj, null);
            return id;
        }

        private bool IsDuplicate(string name)
        {
            // Find any existing objects w/ the same name
            BindingCollection<EditingItemType> usersFound;
            // A fresh session is opened for each check; the finally block closes it even if the
            // finder throws.
            DBSession dbSession = DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (dbSession = dbSession.Connect())
                {
                    usersFound = InvokeFinderMethod(dbSession, name);
                }
            }
            finally
            {
                dbSession.Close();
            }

            bool isDuplicate = false;
            // Zero matches means no duplicate. One match is a duplicate only when its Id differs
            // from the edited item's, so an item with Id 7 that finds itself is fine. Two or more
            // matches always count as a duplicate.
            switch (usersFound.Count)
            {
                case 0: isDuplicate = false;
                    break;
                case 1:
                    {
                        var obj = (EditingItemType)usersFound[0];
                        isDuplicate =  (GetObjectId(_editingItem) != GetObjectId(obj));
                    }
                    break;
                default:
                    isDuplicate = true;
                    break;
            }
            return isDuplicate;
        }

        /// <summary>
        /// Protected virtual, so a subclass can override the lookup instead of passing a delegate.
        /// Without either, it throws ApplicationException.
        /// </summary>
        protected virtual BindingCollection<EditingItemType> InvokeFinderMethod(DBSession dbSession, string name)
        {
            if (_finderMethod == null)
            {
                throw new ApplicationException("No Finder method defined for SingleFieldEditorDialog");
            }

            return this._finderMethod.Invoke(dbSession, name);
        }

        /// <summary>
        /// Runs after base.Persist with the dialog's session. A missing delegate throws
        /// ApplicationException.
        /// </summary>
        protected virtual void InvokePersistMethod(DBSession dbSession, EditingItemType editingItem)
        {
            if (_persistMethod == null)
            {
                throw new ApplicationException("No Persist method defined for SingleFieldEditorDialog");
            }

            _persistMethod.Invoke(dbSession, editingItem);
        }

        /// <summary>
        /// Runs after the base notification. A missing delegate throws ApplicationException.
        /// </summary>
        protected virtual void InvokeNotifyMethod(EditingItemType editingItem, EditableObjectChangeType editableObjectChangeType)
        {
            if (_notifyMethod == null)
            {
                throw new ApplicationException("No Notify method defined for SingleFieldEditorDialog");
            }
            
            _notifyMethod.Invoke(editingItem, editableObjectChangeType);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the label and text box in a table, with the button bar docked below. The bar's
        /// accept, cancel and help events are wired to SaveAndClose, CancelAndClose and Help. All
        /// metadata ids start at -1 until the constructor sets them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf1 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf2 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf3 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf4 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf5 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            BrariVan.Framework.ErrorHandling.MetadataContainer metadataContainer6 = new BrariVan.Framework.ErrorHandling.MetadataContainer();
            this.workOrderNoteDescriptionLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.descriptionTextBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledTextBox();
            this.dialogButtonBar1 = new BrariVan.Application.Framework.WinForms.DialogButtonBar();
            this.EditingItemTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.EditingItemTypeBindingSource)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // workOrderNoteDescriptionLabel
            // 
            this.workOrderNoteDescriptionLabel.AutoSize = true;
            this.workOrderNoteDescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workOrderNoteDescriptionLabel.Location = new System.Drawing.Point(0, 0);
            this.workOrderNoteDescriptionLabel.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.workOrderNoteDescriptionLabel.Name = "workOrderNoteDescriptionLabel";
            this.workOrderNoteDescriptionLabel.Size = new System.Drawing.Size(323, 51);
            this.workOrderNoteDescriptionLabel.TabIndex = 0;
            this.workOrderNoteDescriptionLabel.Text = "Please specify the Work Order Note to add.";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Caption = "Name:";
            this.descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descriptionTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.descriptionTextBox.FormKey = null;
            this.descriptionTextBox.HasPaddingForErrorIcon = true;
            this.descriptionTextBox.Location = new System.Drawing.Point(0, 61);
            this.descriptionTextBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(328, 35);
            this.descriptionTextBox.TabIndex = 1;
            // 
            // dialogButtonBar1
            // 
            this.dialogButtonBar1.AutoSize = true;
            this.dialogButtonBar1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dialogButtonBar1.CancelResult = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonBar1.CausesValidation = false;
            this.dialogButtonBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtonBar1.FormDefaultButtons = true;
            this.dialogButtonBar1.Location = new System.Drawing.Point(9, 103);
            this.dialogButtonBar1.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            metadataLeaf1.ComponentName = "helpButton";
            metadataLeaf1.Id = -1;
            metadataLeaf2.ComponentName = "cancelButton";
            metadataLeaf2.Id = -1;
            metadataLeaf3.ComponentName = "acceptButton";
            metadataLeaf3.Id = -1;
            this.dialogButtonBar1.MetadataIds.Add(metadataLeaf1);
            this.dialogButtonBar1.MetadataIds.Add(metadataLeaf2);
            this.dialogButtonBar1.MetadataIds.Add(metadataLeaf3);
            this.dialogButtonBar1.MinimumSize = new System.Drawing.Size(300, 23);
            this.dialogButtonBar1.Name = "dialogButtonBar1";
            this.dialogButtonBar1.Padding = new System.Windows.Forms.Padding(0, 20, 5, 1);
            this.dialogButtonBar1.Size = new System.Drawing.Size(328, 42);
            this.dialogButtonBar1.TabIndex = 4;
            this.dialogButtonBar1.CancelButtonClick += new System.EventHandler(this.dialogButtonBar1_CancelButtonClick);
            this.dialogButtonBar1.AcceptButtonClick += new System.EventHandler(this.dialogButtonBar1_AcceptButtonClick);
            this.dialogButtonBar1.HelpButtonClick += new System.EventHandler(this.dialogButtonBar1_HelpButtonClick);
            this.dialogButtonBar1.ConsolidateMetadataIds();
            // 
            // EditingItemTypeBindingSource
            // 
            this.EditingItemTypeBindingSource.DataSource = typeof(BrariVan.Core.BOM.HelpDesk.WorkOrderNoteCategory);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.workOrderNoteDescriptionLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.descriptionTextBox, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 7);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(328, 96);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // SingleFieldEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(342, 153);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.dialogButtonBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            metadataLeaf4.ComponentName = "workOrderNoteDescriptionLabel";
            metadataLeaf4.Id = -1;
            metadataLeaf4.ThisComponent = this.workOrderNoteDescriptionLabel;
            metadataLeaf5.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf5.Id = -1;
            metadataLeaf5.ThisComponent = this.descriptionTextBox;
            metadataContainer6.ComponentName = "DialogButtonBar";
            metadataContainer6.MetadataIds.Add(metadataLeaf1);
            metadataContainer6.MetadataIds.Add(metadataLeaf2);
            metadataContainer6.MetadataIds.Add(metadataLeaf3);
            metadataContainer6.ThisComponent = this.dialogButtonBar1;
            this.MetadataIds.Add(metadataLeaf4);
            this.MetadataIds.Add(metadataLeaf5);
            this.MetadataIds.Add(metadataContainer6);
            this.Name = "SingleFieldEditDialog";
            this.Padding = new System.Windows.Forms.Padding(9, 7, 5, 8);
            this.Text = "WorkOrderNotesDialog";
            ((System.ComponentModel.ISupportInitialize)(this.EditingItemTypeBindingSource)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components;
        private BrariVanLabel workOrderNoteDescriptionLabel;
        private BrariVanLabeledTextBox descriptionTextBox;
        private BindingSource EditingItemTypeBindingSource;
        private DialogButtonBar dialogButtonBar1;
        private TableLayoutPanel tableLayoutPanel1;
    }

    /// <summary>
    /// Bundles the ids and field name passed to SingleFieldEditDialog. FormTitle becomes the form's
    /// metadata id and DuplicateError becomes the validator's message id. The remaining ids go to
    /// SetMetadataId for the text box, label and buttons.
    /// </summary>
    public class SingleItemEditHelper
    {
        public int FormTitle;
        public int Description;
        public int TextBoxCaption;
        public int HelpButton;
        public int CancelButton;
        public int AcceptButton;
        public int DuplicateError;
        public string FieldName;
        
        public SingleItemEditHelper(int formTitle, int description, int textBoxCaption, int helpButton, int cancelButton, int acceptButton, int duplicateError, string fieldName)
        {
            FormTitle = formTitle;
            Description = description;
            TextBoxCaption = textBoxCaption;
            HelpButton = helpButton;
            CancelButton = cancelButton;
            AcceptButton = acceptButton;
            DuplicateError = duplicateError;
            FieldName = fieldName;
        }
    }
}
