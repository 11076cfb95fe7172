/*
 * Lookup editor built on the DevExpress GridLookUpEdit whose edit value is normally a business
 * object's integer id, with SelectedItem holding the object resolved from that id through
 * Properties.DataSource. Every edit-value change resolves the selected item again and then
 * recomputes whether the custom font appearance applies. That appearance applies only when the
 * editor is enabled, editable, non-empty and has an EditEntityCommand. Keyboard and double-click
 * input route to Clear, the popup or EditSelectedItem. EditSelectedItem runs the command and, when
 * the object was modified, drops the session cache, reloads the data and resolves the item again.
 * ReadOnly is stored on Properties and also forces the drawn state to disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Popup;
using DevExpress.Utils.Drawing;


using BrariVan.Application.Framework.AOM;
using BrariVan.Core.Localization;
using BrariVan.Core.BOM;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Summary description for BrariVanGridLookUpEdit.
    /// </summary>
    public class BrariVanGridLookUpEdit : GridLookUpEdit, IReadOnlyCapable, IListControl
    {
        /// <summary>
        /// Calls the repository item's Register before the first instance is created or any static
        /// member is used, and runs once per application domain.
        /// </summary>
        static BrariVanGridLookUpEdit() 
        {
            RepositoryItemBrariVanGridLookUpEdit.Register();
        }
        
        /// <summary>
        /// Backing field for InheritReadOnly; true matches the DefaultValue attribute on that
        /// property.
        /// </summary>
        bool _inheritReadOnly = true; // default true
        internal string DisplayText = string.Empty;
        /// <summary>
        /// Set only through EditEntityCommand, whose setter recomputes the font style because the
        /// command's presence is part of that rule.
        /// </summary>
        private OpenLookupTableEntityCommand _editEntityCommand = null;
        /// <summary>
        /// Object for the current EditValue, refreshed by UpdateSelectedItem on each edit-value
        /// change; for objects whose id is 0 it holds the object passed to SelectedItem.
        /// </summary>
        private object _selectedItem;
        /// <summary>
        /// Static, so one StyleController is created lazily and shared by every instance of this
        /// editor.
        /// </summary>
        private static StyleController _styleController;
        
        public BrariVanGridLookUpEdit() 
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemBrariVanGridLookUpEdit Properties
        {
            // The as cast yields null rather than throwing if the base repository item is of
            // another type.
            get { return base.Properties as RepositoryItemBrariVanGridLookUpEdit;}
        }

        [Browsable(false)]
        public override string EditorTypeName
        {
            get { return ("BrariVanGridLookUpEdit");} 
        }

        [Browsable(false), DefaultValue(null)]
        public OpenLookupTableEntityCommand EditEntityCommand
        {
            get
            {
                return _editEntityCommand;
            }
            set
            {
                _editEntityCommand = value;
                CheckTextFontStyle();
            }
        } 

        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                // Null, DBNull and the empty string count as empty; any other value, including the
                // integer 0, counts as non-empty.
                return EditValue == null || EditValue == DBNull.Value ||
                    (EditValue is string && ((string)EditValue) == string.Empty); //not likely
            }
        }
       
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]
        public object SelectedItem 
        {
            get
            {
                return _selectedItem;
            }
            set 
            {
                // Null or DBNull goes through Clear, which does nothing when the editor is
                // read-only or null input isn't allowed.
                if (value == null || value == DBNull.Value)
                    Clear();
                else 
                {
                    // An object with a nonzero id is stored as that id; _selectedItem is then
                    // filled by OnEditValueChanged, which looks the object up again from the data
                    // source.
                    int itemOID = Properties.DataSource.GetBOMObjectId(value);
                    if (itemOID != 0)
                        EditValue = itemOID;
                    else
                    {
                        // Objects with id 0 are stored by their string value; EditValue is then
                        // not an Int32, so UpdateSelectedItem resets _selectedItem to null, and
                        // the object is assigned again afterwards.
                        EditValue = Properties.DataSource.GetBOMObjectStringValue(value);
                        _selectedItem = value;
                    }
                }
            }
        }

        public int ItemIndex
        {
            // Row index whose key equals EditValue, as computed by the repository item.
            get { return Properties.GetIndexByKeyValue(EditValue); }
            set
            {
                // -1 means no row and clears the value; other indexes are turned into key values.
                if (value == -1)
                    Clear();
                else
                {
                    // Called before GetKeyValue so the index is resolved against a checked data
                    // source.
                    Properties.CheckDataSource();
                    EditValue = Properties.GetKeyValue(value);
                }                 
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Wraps the event args so a Handled flag set by earlier handlers can be read, and the
            // same wrapper goes to the base.
            DXMouseEventArgs ee = DXMouseEventArgs.GetMouseArgs(e);

            if (!ee.Handled)
            {
                EditHitInfo ehi = ViewInfo.CalcHitInfo(new Point(e.X, e.Y));
                // A left click on the SpinDown area while the popup is open closes it with Cancel
                // before the base class processes the click.
                if (e.Button == MouseButtons.Left && ehi.HitTest == EditHitTest.SpinDown && IsPopupOpen)
                    DoClosePopup(PopupCloseMode.Cancel);
            }

            base.OnMouseDown(ee);
        }
        
        protected override void OnEditValueChanged()
        {
            // The selected item is refreshed first so base EditValueChanged handlers read the
            // object for the new value; the font check runs last because IsEmpty depends on that
            // value.
            UpdateSelectedItem();
            base.OnEditValueChanged();      
            CheckTextFontStyle();            
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // The font rule depends on Enabled, so it is recomputed whenever Enabled changes.
            CheckTextFontStyle();
        }
        
        protected override void FindUpdatePopupSelectedItem(int itemIndex) 
        {
            // Negative indexes and read-only editors leave the popup's focused row unchanged; the
            // cast relies on the popup created by CreatePopupForm.
            if (itemIndex >= 0 && !Properties.ReadOnly)
                ((BrariVanGridLookUpPopupForm)PopupForm).UpdateFocusedRowIndex(itemIndex); 
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Assigned after creation so all instances share the static controller with highlight
            // focus colors.
            SetupStyleController();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!e.Handled)
            {
                switch (e.KeyCode)
                {
                    // Backspace and Delete clear the whole value instead of editing text; the key
                    // is marked handled even when Clear declines.
                    case Keys.Back:
                    case Keys.Delete:
                        Clear();
                        e.Handled = true;
                        break;

                    // Ctrl+Enter opens the selected object for editing through EditSelectedItem.
                    case Keys.Return:
                        if (e.Modifiers == Keys.Control)
                        {                            
                            EditSelectedItem();
                            e.Handled = true;
                        }
                        break;

                    // Ctrl+Insert and Ctrl+C copy the displayed text, not the key value.
                    case Keys.Insert:
                    case Keys.C:
                        if (e.Modifiers == Keys.Control)
                        {
                            Clipboard.SetDataObject(Text);
                            e.Handled = true;
                        }
                        break;

                    default:
                        // Plain Up or Down opens the popup; the key counts as handled only if the
                        // popup was actually shown.
                        if (e.Modifiers == Keys.None)
                            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                                e.Handled = InvokePopupByKey();
                        break;
                }
            }
            // The base handler runs for every key and sees the Handled flag set above.
            base.OnKeyDown(e);      
       }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new BrariVanGridLookUpPopupForm(this);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Only double-clicks left of the right-side buttons open the item for editing; the
            // base double-click handler is never called.
            if (e.X < Width - ViewInfo.RightButtons.Width)
                EditSelectedItem();
        }

        protected override void RaiseInvalidValue(InvalidValueExceptionEventArgs e)
        {
            // Switches the invalid-value reaction to NoAction before the base raises the event.
            e.ExceptionMode = ExceptionMode.NoAction;
            base.RaiseInvalidValue(e);
        }
                  
        protected override void OnPopupClosed(PopupCloseMode closeMode)
        {
            // Turns the popup filter off before the base close handling runs.
            Properties.SetFilter(false);
            base.OnPopupClosed(closeMode);
        }

        internal bool InvokePopupByKey()
        {
            // Returns false when read-only or already open, so the caller leaves the key
            // unhandled.
            if (!Properties.ReadOnly && !IsPopupOpen)
            {
                ShowPopup();
                return true;
            }
            return false;
        }

        private void SetupStyleController()
        {
            // Created on first use by any instance; later instances reuse it.
            if (_styleController == null)
            {
                _styleController = new StyleController();
                _styleController.AppearanceFocused.BackColor = SystemColors.Highlight;
                _styleController.AppearanceFocused.ForeColor = SystemColors.HighlightText;
                _styleController.AppearanceFocused.Options.UseBackColor = true;
                _styleController.AppearanceFocused.Options.UseForeColor = true;
            }
            StyleController = _styleController;            
        }
        
        private void EditSelectedItem()
        {
            // Does nothing unless the editor is enabled and editable, has a command, and has a
            // selected item.
            if (Enabled && !ReadOnly && EditEntityCommand != null)
            {
                object obj = SelectedItem;
                if (obj != null)
                {
                    // The command receives the current object through InfoObject before Execute.
                    EditEntityCommand.InfoObject = obj;
                    try
                    {
                        EditEntityCommand.Execute(this);
                        // A non-null ModifiedInfoObject means the object changed, so the list is
                        // reloaded and the selection and text are refreshed.
                        if (EditEntityCommand.ModifiedInfoObject != null)
                            UpdateControl();
                    }
                    catch(ApplicationErrorException ae)
                    {
                        // Only a not-authorized error is shown, as a localized message box; any
                        // other ApplicationErrorException is rethrown with its original stack
                        // trace.
                        if(ae.ErrorCode == CommandErrorCode.CommandNotAuthorized)
                        {
                       		ILocalizer loc = Localization.GetDefaultLocalizer();
		                    TDE.ShowDialog(loc.GetLabelLocalized(4679), loc.GetLabelLocalized(4678), MessageBoxButtons.OK, MessageBoxIcon.Stop);
		                }
		                else
        		            throw;
                    }
                }
            }
        }

        private void UpdateControl()
        {
            // Data is reloaded before the selected item is looked up again, and the display text
            // is updated last.
            RefreshData();
            UpdateSelectedItem();
            UpdateDisplayText();
        }

        internal void RefreshData()
        {
            // The session cache is dropped before Reload so the reload doesn't read from it.
            Properties.DataSource.Session.DropCache();
            Properties.DataSource.Reload();
        }

        private void UpdateSelectedItem()
        {  
            // Only Int32 edit values are treated as ids; null, DBNull and strings leave no cached
            // item.
            if (EditValue == null || EditValue == DBNull.Value || EditValue is Int32 == false)
                _selectedItem = null;
            else
                _selectedItem = Properties.DataSource.GetBOMObject((int)EditValue);
        }

        private void CheckTextFontStyle()
        {
            // BeginUpdate and EndUpdate batch the appearance change, and finally guarantees
            // EndUpdate runs even if the assignment throws.
            BeginUpdate();
            try
            {
                // Example: an enabled, editable editor holding id 42 with a command set uses the
                // custom font; clearing it, making it read-only or removing the command turns that
                // font off.
                Properties.Appearance.Options.UseFont = Enabled && !ReadOnly && !IsEmpty && EditEntityCommand != null;
            }
            finally
            {
                EndUpdate();
            }
        }

        #region >> Overridden Methods <<

        public new void Clear()
        {
            // Hides the base Clear; EditValue becomes null only when editable and AllowNullInput
            // is explicitly True, not Default.
            if (!Properties.ReadOnly && Properties.AllowNullInput == DefaultBoolean.True)
            {
                EditValue = null;
            }
        }

        public string GetDisplayTextByRowIndex(int rowIndex)
        {
            return Properties.GetDisplayTextByRowIndex(rowIndex);
        }

        #endregion

        #region >> IReadOnlyCapable Members <<
        //Note: For BrariVanForms, set InheritReadOnly = false to set ReadOnly manually
        [Category("Behavior"), 
        Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true."), 
        Browsable(true), 
        DefaultValue(true)]
        public bool InheritReadOnly
        {
            get { return _inheritReadOnly; }
            set { _inheritReadOnly = value; }
        }
        
        [Browsable(true),
        Category("Behavior"),
        DefaultValue(false)]
        public new bool ReadOnly 
        { 
            get { return Properties.ReadOnly;}
            set 
            {
                // Besides storing the flag on Properties, the setter lets the view info override
                // its drawn state.
                Properties.ReadOnly = value;

                ViewInfo.AllowOverridedState = value;

                BeginUpdate();
                try
                {                                                          
                    // Read-only draws as Disabled and editable as Normal, inside one update batch.
                    ViewInfo.OverridedState = value ? ObjectState.Disabled : ObjectState.Normal;
                    // This fixes weirdness with text color when form requires reset
                    // Do not remove without testing text color on non-enabled, read-only, BrariVanGridLookupEdit controls
                    ViewInfo.Appearance.ForeColor = SystemColors.WindowText; 
                }
                finally
                {
                    EndUpdate();
                }
                // ReadOnly is part of the font rule, so the rule is recomputed after the drawing
                // state changes.
                CheckTextFontStyle();
            }
        }
        #endregion

        #region IListControl Members

        public int ItemCount
        {
            get
            {                
                // Returns 0 when no data source is set.
                if (Properties.DataSource != null)               
                    return Properties.DataSource.ItemCount;                
                
                return 0;
            }
        }
        #endregion
    }
}
