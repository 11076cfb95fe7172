/*
 * A ComboBox that can act as a hyperlink to its selected entity. With IsHyperLink set, the control
 * font is underlined and list items are owner-drawn in a regular font. A double left-click, or
 * Ctrl+Enter, in DropDown style raises HyperLinkDoubleClick and then runs EditEntityCommand on the
 * selected item. When the command returns a modified object, that object replaces the selected
 * item in the bound IBindingList and AfterHyperLinkDoubleClick is raised. HyperLinkActive gates
 * the whole path: selecting a real, non-null item turns it on, and any text change turns it off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanLinkableComboBox : ComboBox, IReadOnlyCapable
    {
        /// <summary>
        /// Built in OnCreateControl and used only by the owner-draw handler, so list rows are drawn
        /// without the underline shown in the edit area.
        /// </summary>
        private Font regularFont;
        private Font hyperLinkFont;
        private bool _isHyperLink;
        private bool _hyperLinkActive;

        /// <summary>
        /// Cleared by DisableEvents to stop the base selection and text events from reaching
        /// subscribers. HyperLinkActive is still updated while they are stopped.
        /// </summary>
        private bool _itemChangeEventsEnabled = true;
        /// <summary>
        /// Starts at construction time, so a first click within the system double-click time after
        /// construction already counts as a double click.
        /// </summary>
        private DateTime lastClick = DateTime.Now;
        /// <summary>
        /// Caches the list's null entry. After the first non-null value, it is not looked up again
        /// even if DataSource changes, unless NullListItem is assigned.
        /// </summary>
        private object _nullListItem;
        private OpenLookupTableEntityCommand _editEntityCommand;

        [DefaultValue(null)]
        [Browsable(false)]
        public object NullListItem
        {
            get
            {
                // Resolved on first use only when the bound list is an IBOMCollection. Other data
                // sources leave it null until assigned.
                if (_nullListItem == null && DataSource != null)
                {
                    BrariVan.Core.BOM.IBOMCollection col = DataSource as BrariVan.Core.BOM.IBOMCollection;
                    if (col != null)
                        _nullListItem = col.GetNullRepresentation(String.Empty);
                }
                return _nullListItem;
            }

            set 
            { 
                _nullListItem = value;
            }
        }

        [DefaultValue(null)]
        [Browsable(false)]
        public OpenLookupTableEntityCommand EditEntityCommand
        {
            get
            {
                return _editEntityCommand;
            }
            set
            {
                _editEntityCommand = value;
            }
        }

        [Category("Action")]
        public event EventHandler HyperLinkDoubleClick;

        [Category("Action")]
        public event EventHandler AfterHyperLinkDoubleClick;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // The base runs first. Ctrl+Enter on non-empty text follows the same path as a double
            // click, and OnHyperLinkDoubleClick still requires HyperLinkActive.
            if (DropDownStyle == ComboBoxStyle.DropDown && e.Control && e.KeyCode == Keys.Return && this.Text.Length > 0)
            {
                OnHyperLinkDoubleClick(e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left && DropDownStyle == ComboBoxStyle.DropDown)
            {
                // Double clicks are timed by hand against SystemInformation.DoubleClickTime. For
                // example, with a 500 ms setting, clicks 300 ms apart give 300 <= 500 and count as
                // a double click.
                TimeSpan diff = DateTime.Now - lastClick;
                TimeSpan dblClickTime = TimeSpan.FromMilliseconds(SystemInformation.DoubleClickTime);

                if (diff.TotalMilliseconds <= dblClickTime.TotalMilliseconds)
                {
                    if (IsHyperLink && !this.DesignMode && this.Text.Length > 0)
                    {
                        // The text is highlighted and repainted at once with Update, so the
                        // selection shows before any edit dialog opened by the command blocks
                        // painting.
                        SelectAll();
                        Update();

                        if (IsMouseOverText(new Point(e.X, e.Y)))
                        {
                            OnHyperLinkDoubleClick(e);
                        }
                    }
                }

                // Set after every left click in DropDown style, the second click of a pair
                // included, so a third click 300 ms later also counts as a double click.
                lastClick = DateTime.Now;
            }
        }

        private bool IsMouseOverText(Point mousePosition)
        {
            // Returns true for every point, so this check never filters out a double click.
            return true;
        }

        protected virtual void OnHyperLinkDoubleClick(EventArgs e)
        {
            // If we are not active we do nothing.
            if (!HyperLinkActive)
            {
                return;
            }

            // Subscribers are told before the edit command runs. AfterHyperLinkDoubleClick fires
            // only when EditSelectedItem reports a replaced item.
            if (HyperLinkDoubleClick != null)
            {
                HyperLinkDoubleClick(this, e);
            }


            if (EditSelectedItem())
            {
                OnAfterHyperLinkDoubleClick(new EventArgs());
            }
        }
        protected virtual void OnAfterHyperLinkDoubleClick(EventArgs e)
        {
            if (AfterHyperLinkDoubleClick != null)
            {
                AfterHyperLinkDoubleClick(this, e);
            }
        }

        /// <summary>
        /// Pass back the currently selected item to the caller.  The caller could make any modifications to the object by opening up an edit dialog.
        /// Once the caller is done with whatever it wants, this routine makes a call to UpdateBindingListWithModifiedSelectedItem which updates the underlying
        /// datasource with the changes.
        /// </summary>
        private bool EditSelectedItem()
        {
            if (EditEntityCommand != null )
            {
                // InfoObject must be set before Execute so that the command works on the current
                // selection. Its result is read back from ModifiedInfoObject afterward.
                EditEntityCommand.InfoObject = SelectedItem;

                EditEntityCommand.Execute(this);

                return UpdateBindingListWithModifiedSelectedItem();
            }
            else
            {
                // With no command assigned, nothing is edited and the after-event is not raised.
                return false;
            }
        }

        /// <summary>
        /// This method updates the local data source with the modified item's values if any modification was done to the
        /// edit item.
        /// </summary>
        /// <returns></returns>
        private bool UpdateBindingListWithModifiedSelectedItem()
        {
            // Are there changes?
            object changedItem = EditEntityCommand.ModifiedInfoObject;

            // Returns true for any non-null ModifiedInfoObject, even when DataSource is not an
            // IBindingList and the list is left untouched.
            if (changedItem != null)
            {
                System.ComponentModel.IBindingList dataBindingList = DataSource as System.ComponentModel.IBindingList;

                if (dataBindingList != null)
                {
                    // Replace the selected item with the modified item.
                    // NOTE: For conventional tables (ex. GK_PRODUCT, GK_CURRENCY)
                    // we need to clone the datasource first, REMOVE/ADD & Sort the items by the DisplayMember, then set the DataSource 
                    // to the new cloned list.  Otherwise, the Selected Index property of the combo box will be stale (i.e. not updated with the
                    // appropriate index even if the displayed text is OK.
                    if (dataBindingList is BrariVan.Core.BOM.IClonableCollection)
                    {
                        // Save the item.
                        object itemOld = SelectedItem;

                        // The combo is bound to a clone while the original list is changed, so its
                        // add, remove and sort do not drive the control's selection.
                        DataSource = ((BrariVan.Core.BOM.IClonableCollection)dataBindingList).Clone() as System.ComponentModel.IBindingList;

                        dataBindingList.Add(changedItem);
                        dataBindingList.Remove(itemOld);

                        // The sort property is looked up case-insensitively on the type of the
                        // first element. The list cannot be empty at this point because the
                        // changed item was just added.
                        System.ComponentModel.PropertyDescriptorCollection props = System.ComponentModel.TypeDescriptor.GetProperties(dataBindingList[0]);
                        System.ComponentModel.PropertyDescriptor sortBy = props.Find(DisplayMember, true);

                        dataBindingList.ApplySort(sortBy, System.ComponentModel.ListSortDirection.Ascending);

                        // Rebinding to the changed original list makes the control rebuild its
                        // items, so the selected index matches the sorted order.
                        DataSource = dataBindingList;
                    }
                    else
                    {
                        dataBindingList.Add(changedItem);
                        // The changed item is added before the old one is removed. SelectedItem is
                        // then set to the changed item either way.
                        dataBindingList.Remove(SelectedItem);
                    }
                    
                    // Set the new selected item.
                    SelectedItem = changedItem;
                }

                return true;
            }
            else
                return false;
        }


        public bool IsHyperLink
        {
            get
            {
                return _isHyperLink;
            }
            set
            {
                bool wasHyperLink = _isHyperLink;
                _isHyperLink = value;
                // Setting IsHyperLink also sets HyperLinkActive to the same value, so a freshly
                // linked box is active until the next selection or text change.
                _hyperLinkActive = value;
                if (_isHyperLink)
                {
                    // Reuses the underline font built in OnCreateControl when it exists. Owner
                    // drawing is switched on so that list rows use the regular font.
                    if (hyperLinkFont == null)
                        hyperLinkFont = new Font(Font, Font.Style | FontStyle.Underline);
                    Font = hyperLinkFont;
                    DrawMode = DrawMode.OwnerDrawFixed;

                    DrawItem += new DrawItemEventHandler(BrariVanLinkableComboBox_DrawItem);
                }
                else
                {
                    DrawItem -= new DrawItemEventHandler(BrariVanLinkableComboBox_DrawItem);
                    // DrawMode is reset only when the box was a hyperlink before, so clearing an
                    // already-false flag keeps any DrawMode set elsewhere.
                    if (wasHyperLink)
                        DrawMode = DrawMode.Normal;
                }
            }
        }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool HyperLinkActive
        {
            get
            {
                return _hyperLinkActive;
            }
            set
            {
                if (_hyperLinkActive != value)
                {
                    _hyperLinkActive = value;
                }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (_itemChangeEventsEnabled)
            {
                base.OnSelectedIndexChanged(e);
            }

            // Uses reference comparison. The link is active only when some item is selected and
            // that item is not the cached null entry.
            HyperLinkActive = ((SelectedItem != null) && (SelectedItem != NullListItem));
        }

        protected override void OnSelectedItemChanged(EventArgs e)
        {
            if (_itemChangeEventsEnabled)
            {
                base.OnSelectedItemChanged(e);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (_itemChangeEventsEnabled)
            {
                base.OnTextChanged(e);
            }

            // Any text change, typing included, deactivates the link until the next selected-index
            // change sets it again.
            HyperLinkActive = false;
        }

        internal void DisableEvents()
        {
            _itemChangeEventsEnabled = false;
        }

        internal void EnableEvents()
        {
            _itemChangeEventsEnabled = true;
        }

        private void BrariVanLinkableComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();

            // Index is -1 when no item is being drawn, as with an empty edit area. In that case
            // only the background and focus rectangle are painted.
            if (e.Index != -1)
            {
                object item = Items[e.Index];

                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Near;

                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);

                // Finds the DisplayMember property case-insensitively. If no such property exists,
                // the item's ToString is shown; a null property value shows as an empty string
                // through Convert.ToString.
                PropertyDescriptor display = properties.Find(DisplayMember, true);

                string displayString = null;

                if (display == null)
                {
                    displayString = item.ToString();
                }
                else
                {
                    displayString = Convert.ToString(display.GetValue(item));
                }

                using (SolidBrush brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(displayString, regularFont, brush, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), format);
                }
                format.Dispose();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // FontStyle.Regular is 0, so the AND clears every style bit. For example,
            // Bold|Underline becomes Regular.
            regularFont = new Font(Font, Font.Style & FontStyle.Regular);
            hyperLinkFont = new Font(Font, Font.Style | FontStyle.Underline);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            bool retval = false;

            // Returning true for Escape delivers the key to this control instead of form-level
            // dialog-key handling.
            if (keyData == Keys.Escape)
            {
                retval = true;
            }
            else retval = base.IsInputKey(keyData);

            return retval;
        }


        #region ReadOnly support
        private bool _readOnly;

        // This property does not do anything unless you explicitly 
        // have code that references it.  For this reason, it is 
        // showing up in the property window to remind anybody who is using the 
        // control that this property is present.
        [DefaultValue(true)]
        [Category("Behavior")]
        [Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
        [Browsable(true)]
        public bool InheritReadOnly
        {
            get { return _inheritReadOnly; }
            set { _inheritReadOnly = value; }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                // Read after the write, so ReadOnly true disables the control and blocks clicks
                // and key presses that would follow the link.
                Enabled = !ReadOnly;
            }
        }

        #endregion

        #region private variables
        private bool _inheritReadOnly = true;
        #endregion

        #region methods
        public BrariVanLinkableComboBox()
        {

        }
        #endregion

    }
}
