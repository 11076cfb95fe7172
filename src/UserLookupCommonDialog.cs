/*
 * Edits one text property of a lookup business object, rejecting a value that another stored
 * object already has. The constructor stores three delegates (find, persist, notify), the property
 * name to bind and the metadata ids from a UserLookupMetadataHelper. BindFormToData binds the text
 * box to that property. PostBindFormToData then registers a validator that runs a finder query in
 * its own short-lived database session. Persist and NotifyEditableObjectChanged first run the base
 * logic, then the matching delegate, which throws ApplicationException when it was passed as null.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;
using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Dialog for viewing and editing the value of a UserLookup object.
    /// The methods it implements are common to all UserLookup classes.
    /// </summary>
    /// <typeparam name="EditingItemType">The UserLookup class being edited
    /// by this dialog.</typeparam>
    public class UserLookupCommonDialog<EditingItemType> : BrariVanDialog where EditingItemType : IBOMObject
    {
        /// <summary>
        /// Messages for the ApplicationException thrown by the Invoke methods when the matching
        /// delegate is null.
        /// </summary>
        private const string FinderMethodUndefined = "Finder method undefined.";
        private const string PersistMethodUndefined = "Persist method undefined.";
        private const string NotifyMethodUndefined = "Notify method undefined.";
        /// <summary>
        /// Property read by reflection in GetObjectId. The edited type must expose a public
        /// property of this name holding an int, or the lookup or the unboxing cast there fails.
        /// </summary>
        private const string IdPropertyName = "Id";
        private const string TextPropertyName = "Text";
        /// <summary>
        /// Passed as the binding's null value, so a null field is shown as an empty text box.
        /// </summary>
        private const string EmptyString = "";

        /// <summary>
        /// Metadata id of the duplicate-value error message. It stays -1 until the constructor
        /// copies DuplicateErrorId into it.
        /// </summary>
        private int _valueNotUnique = -1;

        /// <summary>
        /// The object under edit, taken from the base class's EditableObject. It is both the
        /// binding data source and the argument passed to the persist and notify delegates.
        /// </summary>
        private EditingItemType _editingItem;
        private FinderMethod _finderMethod;
        private PersistMethod _persistMethod;
        private NotifyMethod _notifyMethod;
        private string _fieldToBind;

        /// <summary>
        /// Initializes a new instance of the UserLookupCommonDialog class.
        /// </summary>
        /// <param name="editabeObject">The UserLookup object to be viewed/edited in
        /// this dialog. This should never be NULL.</param>
        /// <param name="editableObjectChangeType">Are we adding?</param>
        /// <param name="metadataHelper">Metadata</param>
        /// <param name="finderMethod">Delegate that finds user lookup objects.</param>
        /// <param name="persistMethod">Delegate that persists a user lookup.</param>
        /// <param name="notifyMethod">Delegate that notifies a user lookup of
        /// changes.</param>
        /// <param name="fieldName">Binding for values.</param>
        public UserLookupCommonDialog(
            IEditableObject editabeObject, EditableObjectChangeType editableObjectChangeType,
            UserLookupMetadataHelper metadataHelper,
            FinderMethod finderMethod, PersistMethod persistMethod, NotifyMethod notifyMethod, string fieldName)
            : base(editabeObject, editableObjectChangeType)
        {
            InitializeComponent();

            // The cast throws InvalidCastException when the passed object is not an
            // EditingItemType.
            _editingItem = (EditingItemType)(object)EditableObject;
            _finderMethod = finderMethod;
            _persistMethod = persistMethod;
            _notifyMethod = notifyMethod;
            // Must be set before BindFormToData runs, since the binding reads the property name
            // from FieldToBind.
            FieldToBind = fieldName;

            // Assigned after InitializeComponent, so it replaces the designer's FormMetadataId
            // value.
            FormMetadataId = metadataHelper.FormTitleId;
            _valueNotUnique = metadataHelper.DuplicateErrorId;

            // Each control gets the id from the helper, so one dialog class can serve different
            // lookup types with different captions.
            SetMetadataId(valueTextBox, metadataHelper.TextBoxCaptionId);
            SetMetadataId(descriptionLabel, metadataHelper.DescriptionId);
            SetMetadataId(dialogButtonBar.AcceptButton, metadataHelper.AcceptButtonId);
            SetMetadataId(dialogButtonBar.CancelButton, metadataHelper.CancelButtonId);
            SetMetadataId(dialogButtonBar.HelpButton, metadataHelper.HelpButtonId);
        }

        #region Delegates

        /// <summary>
        /// Represents a method that finds UserLookup objects.
        /// </summary>
        /// <param name="dbSession">The database session to find the object in.</param>
        /// <param name="name">The name of the UserLookup object we want to find.</param>
        /// <returns>A list of matching UserLookup objects.</returns>
        public delegate BindingCollection<EditingItemType> FinderMethod(
            DBSession dbSession, string name);

        /// <summary>
        /// Represents a method that persists UserLookup objects.
        /// </summary>
        /// <param name="dbSession">The database session to persist the object from.</param>
        /// <param name="editingItem">The UserLookup object to persist.</param>
        public delegate void PersistMethod(
            DBSession dbSession, EditingItemType editingItem);

        /// <summary>
        /// Represents a method that notifies UserLookup objects of changes.
        /// </summary>
        /// <param name="editingItem">The UserLookup object to notify.</param>
        /// <param name="editableObjectChangeType">The type of change that occurred.</param>
        public delegate void NotifyMethod(
            EditingItemType editingItem, EditableObjectChangeType editableObjectChangeType);

        #endregion

        #region Properties

        /// <summary>
        /// Sets and gets the name of the field the value is bound to.
        /// </summary>
        public string FieldToBind
        {
            set
            {
                _fieldToBind = value;
            }

            get
            {
                return _fieldToBind;
            }
        }

        #endregion

        #region BrariVanDialog Overrides

        /// <summary>
        /// Binds the form to the data that is going to be edited in the form.
        /// </summary>
        protected override void BindFormToData()
        {
            base.BindFormToData();

            // Binds the text box's Text to the property named by FieldToBind, with formatting on.
            // The source is updated only when the control validates. A null property value shows
            // as an empty string.
            this.valueTextBox.DataBindings.Add(new Binding("Text", editingItemTypeBindingSource, this.FieldToBind, true, DataSourceUpdateMode.OnValidation, EmptyString));

            // The binding is added before the data source is set to the edited item.
            editingItemTypeBindingSource.DataSource = _editingItem;
        }

        protected override void PostBindFormToData()
        {
            base.PostBindFormToData();

            // Hooks the duplicate check to the text box. When the check reports an error,
            // _valueNotUnique is the message id shown.
            ValidatorManager.RegisterCustomValidator(this, this.valueTextBox, _valueNotUnique, new CustomValidator.ValidatingEventHandler(this.valueValidator_Validating));
        }

        public override void Persist()
        {
            base.Persist();

            // The delegate gets the dialog's own DBSession, not the temporary one used by
            // IsDuplicate.
            InvokePersistMethod(this.DBSession, _editingItem);
        }

        public override void NotifyEditableObjectChanged(EditableObjectChangeType editableObjectChangeType)
        {
            base.NotifyEditableObjectChanged(editableObjectChangeType);

            // Runs after the base notification. It throws if no notify delegate was supplied.
            InvokeNotifyMethod(_editingItem, editableObjectChangeType);
        }

        #endregion

        #region Dialog Event Handlers

        private void dialogButtonBar_AcceptButtonClick(object sender, EventArgs e)
        {
            // Accept, cancel and help delegate to the base dialog's save, cancel and help
            // routines.
            SaveAndClose();
        }

        private void dialogButtonBar_CancelButtonClick(object sender, EventArgs e)
        {
            CancelAndClose();
        }

        private void dialogButtonBar_HelpButtonClick(object sender, EventArgs e)
        {
            Help();
        }

        private void valueValidator_Validating(object sender, ValidatingCancelEventArgs e)
        {
            // Leading and trailing spaces are ignored. An empty or blank value skips the duplicate
            // query and passes this validator.
            string value = this.valueTextBox.Text.Trim();

            if (value != string.Empty)
            {
                if (IsDuplicate(value))
                {
                    // Only the error status is set here; a unique value leaves the status as it
                    // arrived.
                    e.ValidationStatus = ControlValidationStatus.Error;
                }
            }
        }

        #endregion

        #region Private Implementation

        /// <summary>
        /// Reads the Id property through reflection, since EditingItemType is only known to be an
        /// IBOMObject.
        /// </summary>
        private int GetObjectId(object obj)
        {
            Type type = obj.GetType();
            PropertyInfo propInfo = type.GetProperty(IdPropertyName);

            return (int)propInfo.GetValue(obj, null);
        }

        private bool IsDuplicate(string value)
        {
            BindingCollection<EditingItemType> existingItems;
            // A fresh session is opened with TDE.Credentials on every validation, separate from
            // the dialog's DBSession.
            DBSession dbSession = DBSession.OpenNew(TDE.Credentials);
            try
            {
                // The variable is reassigned to the session returned by Connect, so the finally
                // block closes that session.
                using (dbSession = dbSession.Connect())
                {
                    existingItems = InvokeFinderMethod(dbSession, value);
                }
            }
            finally
            {
                dbSession.Close();
            }

            bool isDuplicate = false;

            // The result depends on how many stored items the finder returned for the trimmed
            // value.
            switch (existingItems.Count)
            {
                // No match, so the value is free.
                case 0:
                    isDuplicate = false;
                    break;
                case 1:
                    EditingItemType existingItem = existingItems[0];
                    // A single match is the edited item itself when the ids agree. For example,
                    // editing Id 7 with a match of Id 7 is not a duplicate, while a match of Id 9
                    // is.
                    isDuplicate = (GetObjectId(_editingItem) == GetObjectId(existingItem)) ? false : true;
                    break;
                default:
                    // Two or more matches always count as a duplicate, even when one of them is
                    // the edited item.
                    isDuplicate = true;
                    break;
            }

            return isDuplicate;
        }

        /// <summary>
        /// Invokes the assigned FinderMethod.
        /// </summary>
        /// <param name="dbSession">The database session to find the object in.</param>
        /// <param name="name">The name of the UserLookup object we want to find.</param>
        /// <returns>A list of matching UserLokup objects.</returns>
        /// <exception cref="ApplicationException">Thrown when the FinderMethod is undefined.</exception>
        protected virtual BindingCollection<EditingItemType> InvokeFinderMethod(DBSession dbSession, string name)
        {
            // Failing here on a missing finder surfaces as an exception during validation of the
            // text box.
            if (_finderMethod == null)
            {
                throw (new ApplicationException(FinderMethodUndefined));
            }

            return _finderMethod(dbSession, name);
        }

        /// <summary>
        /// Invokes the assigned PersistMethod.
        /// </summary>
        /// <param name="dbSession">The database session to persist the object from.</param>
        /// <param name="editingItem">The UserLookup object to persist.</param>
        /// <exception cref="ApplicationException">Thrown when the PersistMethod is undefined.</exception>
        protected virtual void InvokePersistMethod(DBSession dbSession, EditingItemType editingItem)
        {
            // Checked at persist time rather than in the constructor, so a null delegate only
            // fails when saving.
            if (_persistMethod == null)
            {
                throw (new ApplicationException(PersistMethodUndefined));
            }

            _persistMethod(dbSession, editingItem);
        }

        /// <summary>
        /// Invokes the assigned NotifyMethod.
        /// </summary>
        /// <param name="editingItem">The UserLookup object to notify.</param>
        /// <param name="editableObjectChangeType">The type of change that occurred.</param>
        /// <exception cref="ApplicationException">Thrown when the NotifyMethod is undefined.</exception>
        protected virtual void InvokeNotifyMethod(EditingItemType editingItem, EditableObjectChangeType editableObjectChangeType)
        {
            // Same null check as for the persist delegate; it fails only when a change
            // notification occurs.
            if (_notifyMethod == null)
            {
                throw (new ApplicationException(NotifyMethodUndefined));
            }

            _notifyMethod(editingItem, editableObjectChangeType);
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Disposes this UserLookupCommonDialog.
        /// </summary>
        /// <param name="disposing">Are we disposing?</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the binding source, before the base form
            // disposes its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            MetadataLeaf helpButtonMetadataLeaf = new MetadataLeaf();
			MetadataLeaf cancelButtonMetadataLeaf = new MetadataLeaf();
			MetadataLeaf acceptButtonMetadataLeaf = new MetadataLeaf();
			MetadataLeaf valueTextBoxMetadataLeaf = new MetadataLeaf();
			MetadataLeaf descriptionLabelMetadataLeaf = new MetadataLeaf();
			MetadataContainer dialogButtonBarMetadataContainer = new MetadataContainer();
            this.valueTextBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledTextBox();
            this.descriptionLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.dialogButtonBar = new BrariVan.Application.Framework.WinForms.DialogButtonBar();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.editingItemTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editingItemTypeBindingSource)).BeginInit();
            this.SuspendLayout();
			// 
            // valueTextBox
            // 
            this.valueTextBox.Caption = "Value:";
            this.valueTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.valueTextBox.FormKey = null;
            this.valueTextBox.HasPaddingForErrorIcon = true;
            this.valueTextBox.Location = new System.Drawing.Point(0, 55);
            this.valueTextBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.Size = new System.Drawing.Size(327, 35);
            this.valueTextBox.TabIndex = 1;
			// 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(0, 0);
            this.descriptionLabel.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(322, 26);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "Description goes here";
			// 
            // dialogButtonBar
            // 
            this.dialogButtonBar.AcceptResult = System.Windows.Forms.DialogResult.OK;
            this.dialogButtonBar.AutoSize = true;
            this.dialogButtonBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dialogButtonBar.CancelResult = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtonBar.FormDefaultButtons = true;
            this.dialogButtonBar.Location = new System.Drawing.Point(10, 100);
            this.dialogButtonBar.Margin = new System.Windows.Forms.Padding(0);
		    helpButtonMetadataLeaf.ComponentName = "helpButton";
		    helpButtonMetadataLeaf.Id = 1754;
            this.dialogButtonBar.MetadataIds.Add(helpButtonMetadataLeaf);
		    cancelButtonMetadataLeaf.ComponentName = "cancelButton";
		    cancelButtonMetadataLeaf.Id = 1756;
            this.dialogButtonBar.MetadataIds.Add(cancelButtonMetadataLeaf);
		    acceptButtonMetadataLeaf.ComponentName = "acceptButton";
		    acceptButtonMetadataLeaf.Id = 1755;
            this.dialogButtonBar.MetadataIds.Add(acceptButtonMetadataLeaf);
            this.dialogButtonBar.MinimumSize = new System.Drawing.Size(300, 23);
            this.dialogButtonBar.Name = "dialogButtonBar";
            this.dialogButtonBar.Padding = new System.Windows.Forms.Padding(0, 20, 5, 0);
            this.dialogButtonBar.Size = new System.Drawing.Size(327, 43);
            this.dialogButtonBar.TabIndex = 3;
            this.dialogButtonBar.CancelButtonClick += new System.EventHandler(this.dialogButtonBar_CancelButtonClick);
            this.dialogButtonBar.AcceptButtonClick += new System.EventHandler(this.dialogButtonBar_AcceptButtonClick);
            this.dialogButtonBar.HelpButtonClick += new System.EventHandler(this.dialogButtonBar_HelpButtonClick);
            this.dialogButtonBar.ConsolidateMetadataIds();
			// 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.valueTextBox, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.descriptionLabel, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(10, 10);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(327, 90);
            this.tableLayoutPanel.TabIndex = 2;
			// 
            // editingItemTypeBindingSource
            // 
            this.editingItemTypeBindingSource.DataSource = typeof(BrariVan.Core.BOM.Administration.UserLookup1);
            // 
            // UserLookupCommonDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 153);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.dialogButtonBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.FormMetadataId = 1751;
            this.HelpContextId = 1071;
		    valueTextBoxMetadataLeaf.ComponentName = "BrariVanLabeledTextBox";
		    valueTextBoxMetadataLeaf.Id = 1753;
		    valueTextBoxMetadataLeaf.ThisComponent = this.valueTextBox;
            this.MetadataIds.Add(valueTextBoxMetadataLeaf);
		    descriptionLabelMetadataLeaf.ComponentName = "descriptionLabel";
		    descriptionLabelMetadataLeaf.Id = 1752;
		    descriptionLabelMetadataLeaf.ThisComponent = this.descriptionLabel;
            this.MetadataIds.Add(descriptionLabelMetadataLeaf);
		    dialogButtonBarMetadataContainer.ComponentName = "DialogButtonBar";
            dialogButtonBarMetadataContainer.MetadataIds.Add(helpButtonMetadataLeaf);
            dialogButtonBarMetadataContainer.MetadataIds.Add(cancelButtonMetadataLeaf);
            dialogButtonBarMetadataContainer.MetadataIds.Add(acceptButtonMetadataLeaf);
		    dialogButtonBarMetadataContainer.ThisComponent = this.dialogButtonBar;
            this.MetadataIds.Add(dialogButtonBarMetadataContainer);
            this.Name = "UserLookupCommonDialog";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 5, 10);
            this.Text = "User Lookup Common Dialog";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editingItemTypeBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Designer-created controls. valueTextBox and descriptionLabel sit in tableLayoutPanel
        /// rows 1 and 0, and the button bar is docked at the bottom.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private BrariVan.Application.Framework.WinForms.BrariVanLabeledTextBox valueTextBox;
        private BrariVan.Application.Framework.WinForms.BrariVanLabel descriptionLabel;
        private BrariVan.Application.Framework.WinForms.DialogButtonBar dialogButtonBar;
        private System.Windows.Forms.BindingSource editingItemTypeBindingSource;
		#endregion
	}
}
