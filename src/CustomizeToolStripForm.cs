/*
 * Lets the user edit which items each toolbar holds through two owner-drawn lists: the left one
 * offers items that can be added and always starts with a reusable separator entry, and the right
 * one shows the strip's chosen items and always ends with an anchor entry that new items are
 * inserted before. Choosing a strip in the combo box loads its items from the parent customizer. A
 * per-strip map remembers both the base items and the user's choices, so edits survive switching
 * between strips. Switching away from a modified strip, accepting or cancelling asks whether to
 * keep the changes and, when custom buttons sit in the left list, whether to drop them. Kept
 * choices are written to the map, custom buttons are placed on the live strip, and the parent
 * reads the result through GetToolStripsAndItems.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using BrariVan.Application.Framework.AOM;
using BrariVan.Core.BOM;

namespace BrariVan.Application.Framework.WinForms
{
    ///<summary>
    /// The ToolStrip Customization User Interface
    /// Allows the user to reassign items to and from toolbars within an application.
    ///</summary>
    internal class CustomizeToolStripForm : BrariVanDialog
    {
        #region private member variables
        /// <summary>
        /// Name marker of the entry that always ends the current list; inserts land before it, and
        /// remove, move and read-back all skip it.
        /// </summary>
        private const string ANCHOR_SEPARATOR = "___ANCHORSEP";
        /// <summary>
        /// Label ids handed to Localizer.GetLabelLocalized for the prompt texts and captions shown
        /// by this dialog.
        /// </summary>
        private const int ChangeSelectionCaptionId = 3875;
        private const int ChangeSelectionMessageId = 3876;
        private const int RemoveCustomButtonsMessageId = 6736;
        private const int SaveChangesMessageId = 6737;
        /// <summary>
        /// Name marker of a separator entry; such entries carry a null Item, and each one becomes a
        /// new ToolStripSeparator when the current list is read back.
        /// </summary>
        private const string SEPARATOR_NAME = "___SEPARATOR";
        private const int SeparatorId = 3714;
        /// <summary>
        /// Display name used when a button cast finds no object.
        /// </summary>
        private const string UNKNOWN_ITEM = "UNKNOWN";

        /// <summary>
        /// Static, so every instance shares the localized separator text that ItemAndName.ToString
        /// shows for both marker names; the constructor sets it before any row is drawn.
        /// </summary>
        private static string _separatorName;

        /// <summary>
        /// Keeps track of which ToolStrip in the combobox is initially selected.
        /// </summary>
        BrariVanToolStrip initialStripToSelect;

        /// <summary>
        /// Maintains the index of the selected item before the user switches to another.
        /// </summary>
        int lastSelectedStripIndex;

        /// <summary>
        /// The parent CustomizeToolStrip component.
        /// </summary>
        private CustomizeToolStrip parentCustomizer;
        //mapping of unknown ToolStrips to all items found within them, selected or not
        Hashtable toolStripToItemsMapping;
        #endregion

        #region Constructors
        /// <summary>
        /// Internal constructor to be used by CustomizeToolStrip only.
        /// This will allow the user to view and manipulate the different ToolStrip items
        /// that either can be locked to or pulled from the master list.
        /// </summary>
        /// <param name="in_cts">The CustomizeToolStrip component that invoked this instance.</param>
        /// <param name="in_stripsToList">An array of ToolStrips that can be manipulated.</param>
        /// <param name="in_initialSelected">The selected ToolStrip upon form load.</param>
        protected internal CustomizeToolStripForm(CustomizeToolStrip in_cts,
            BrariVanToolStrip[] in_stripsToList,
            BrariVanToolStrip in_initialSelected)
        {
            // The designer controls must exist before the list boxes can be switched to owner
            // drawing.
            InitializeComponent();
            SetListBoxProps(availableItemsListBox.ListBox,
                new DrawItemEventHandler(availableItemsListBox_DrawItem));
            SetListBoxProps(currentItemsListBox.ListBox,
                new DrawItemEventHandler(currentItemsListBox_DrawItem));
            //Reset flat comboBox height to avoid cropping
            toolbarMenuComboBox.ComboBox.ItemHeight = (int)this.Font.GetHeight() + 4;
            // SelectionChangeCommitted is raised only for user changes. Setting SelectedIndex in
            // code (initial selection, or the rollback in HandleUnsavedChanges) therefore never
            // reloads the lists or prompts again.
            toolbarMenuComboBox.ComboBox.SelectionChangeCommitted += new EventHandler(
                toolbarMenuComboBox_SelectedIndexChanged);
            // Holds the strip to map table; -1 means no strip is loaded yet, which makes the first
            // load skip the unsaved-changes check.
            parentCustomizer = in_cts;
            toolStripToItemsMapping = new Hashtable();
            lastSelectedStripIndex = -1;
            // Must run before the lists are filled, because drawing a separator or anchor row
            // reads this text.
            _separatorName = Localizer.GetLabelLocalized(SeparatorId);

            // The order matters: fill the combo, select the initial strip without raising the
            // event, then call the handler directly so both lists and the map entry for that strip
            // exist before the form is shown.
            insertStripsIntoCombo(in_stripsToList);
            initialStripToSelect = in_initialSelected;
            selectToolStripInCombo(in_initialSelected);
            toolbarMenuComboBox_SelectedIndexChanged(null, null); // Load listboxes

        }
        #endregion



        #region internal and protected properties
        /// <summary>
        /// Retrieves the ToolStrip that is currently selected.
        /// </summary>
        private BrariVanToolStrip CurrentToolStrip
        {
            get
            {
                // Reads the strip whose lists are on screen, not the combo's live selection; it
                // throws while lastSelectedStripIndex is still -1, so it only works after the
                // first load.
                StripAndName san = (StripAndName)toolbarMenuComboBox.Items[lastSelectedStripIndex];
                return san.Strip;
            }
        }

        private bool IsRemovingCustomButtons
        {
            get
            {
                // A custom button in the available list was taken off the current list and, unlike
                // a built-in item, would be lost, so callers ask before keeping such a change. The
                // exact type match leaves out subclasses.
                bool removingCustomButtons = false;
                foreach (ItemAndName ian in availableItemsListBox.Items)
                {
                    if (ian.Item != null && ian.Item.GetType() == typeof(CustomToolStripButton))
                    {
                        removingCustomButtons = true;
                        break;
                    }
                }
                return removingCustomButtons;
            }
        }
        #endregion

        #region internal and protected methods
        /// <summary>
        /// Configures a list box for owner drawing with the given draw handler.
        /// </summary>
        /// <param name="listBox">The list box to configure.</param>
        /// <param name="drawHandler">The handler that draws the list box items.</param>
        private void SetListBoxProps(ListBox listBox, DrawItemEventHandler drawHandler)
        {
            // Fixed owner drawing sends every row to the DrawItem handler, which paints the icon
            // and the text itself.
            listBox.DrawMode = DrawMode.OwnerDrawFixed;
            listBox.DrawItem += drawHandler;
            listBox.FormattingEnabled = true;
            // Turning off whole-row sizing lets a docked list fill its cell instead of snapping to
            // a multiple of the row height.
            listBox.IntegralHeight = false;
            // Keeps room for the 16-pixel icon drawn one pixel below the row top. For example, a
            // font height of 13 gives 13 + 4 = 17, which is raised to 18.
            listBox.ItemHeight = Math.Max((int)this.Font.GetHeight() + 4, 18);
        }

        /// <summary>
        /// Returns the array of ToolStrip objects, each with their set of associated items.
        /// </summary>
        /// <returns>An array of ToolStripWithItems objects, referencing objects
        /// from the component.</returns>
        protected internal ToolStripWithItems[] GetToolStripsAndItems()
        {
            // Called by the parent after the dialog closes. A strip the user never opened has no
            // stored choices, so its live items are reported unchanged.
            ArrayList _publicMapping = new ArrayList();

            for (int i = 0; i < toolbarMenuComboBox.Items.Count; i++)
            {
                StripAndName san = (StripAndName)toolbarMenuComboBox.Items[i];
                ToolStripWithItems tsi = new ToolStripWithItems();
                tsi.Strip = san.Strip;
                // Returns the stored array itself for visited strips, so the caller gets the same
                // objects the map holds, including separators created during read-back.
                tsi.Items = fetchSelectedItemsForStrip(san.Strip); // run for each item in current to monitor shifting
                _publicMapping.Add(tsi);
            }

            // Typed conversion so the caller gets a ToolStripWithItems[] rather than object[].
            return (ToolStripWithItems[])_publicMapping.ToArray(typeof(ToolStripWithItems));
        }
        #endregion

        #region private methods - form specific update code
        #region general form update
        /// <summary>
        /// Helper function to populate the ComboBox with named ToolStrips.
        /// </summary>
        /// <param name="in_strips">An array of ToolStrip objects that
        /// can be selected and maniuplated by the user.</param>
        private void insertStripsIntoCombo(BrariVanToolStrip[] in_strips)
        {
            // Combo order follows the input array, and lastSelectedStripIndex and the rollback in
            // HandleUnsavedChanges rely on these positions staying fixed.
            for (int i = 0; i < in_strips.Length; i++)
            {
                StripAndName san = new StripAndName();
                // The combo shows this text because StripAndName.ToString returns Name.
                san.Name = in_strips[i].Text;
                san.Strip = in_strips[i];
                //We must take the list of items and divide them into two lists
                //One list must contain the selected items and the other must contain the unselected items.
                toolbarMenuComboBox.Items.Add(san);
            }
        }

        /// <summary>
        /// Helper method to autoselect a ToolStrip in the ComboBox, all based on
        /// the in_strip parameter.
        /// </summary>
        /// <param name="in_strip">The ToolStrip to be selected.</param>
        private void selectToolStripInCombo(BrariVanToolStrip in_strip)
        {
            // Matches by reference. If the strip is not in the combo, the selection stays as it
            // was.
            for (int i = 0; i < toolbarMenuComboBox.Items.Count; i++)
            {
                StripAndName san = (StripAndName)toolbarMenuComboBox.Items[i];
                if (san.Strip == in_strip)
                {
                    // Setting the index in code does not raise SelectionChangeCommitted, so the
                    // lists are not reloaded here.
                    toolbarMenuComboBox.SelectedIndex = i;
                    return;
                }
            }
        }

        private void toolbarMenuComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs before lastSelectedStripIndex moves, so the check and any save still refer to
            // the strip being left.
            if (!HandleUnsavedChanges())
            {
                return;
            }

            //Update item lists in form per ToolStrip change
            ToolStripItem[] items;
            StripAndName san = (StripAndName)toolbarMenuComboBox.SelectedItem;
            // The parent supplies the full item set for the strip; any items whose Tag names
            // another strip are filtered out later.
            items = parentCustomizer.GetItemsForStrip(san.Strip);
            //Always store the available items
            storeAvailableItemsForStrip(san.Strip, items);
            //Store the current selected index
            lastSelectedStripIndex = toolbarMenuComboBox.SelectedIndex;

            // The available list is built first; its contains-check reads the stored choices or,
            // on a first visit, the strip's live items.
            populateAvailableItemsForStrip(san.Strip, items);
            populateCurrentItemsForStrip(san.Strip);
            // On a first visit this snapshots the list just filled as the baseline that
            // IsSelectedToolstripModified compares against.
            initSelectedItemsForStrip();
            updateButtons();
        }

        private bool HandleUnsavedChanges()
        {
            // Nothing to ask when the shown list still equals the stored choices; this is also the
            // path taken by the constructor's first load.
            if (!IsSelectedToolstripModified())
            {
                return true;
            }

            bool handled = true;

            DialogResult rslt = TDE.ShowDialog(Localizer.GetLabelLocalized(ChangeSelectionMessageId),
                Localizer.GetLabelLocalized(ChangeSelectionCaptionId),
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            switch (rslt)
            {
                // Yes keeps the edits, unless the user refuses to lose the custom buttons now in
                // the available list, which counts as Cancel.
                case DialogResult.Yes:
                    {
                        if (IsRemovingCustomButtons && !ShouldRemoveCustomButtons())
                        {
                            handled = false;
                        }
                        else
                        {
                            storeSelectedItemsForLastStrip();
                        }
                        break;
                    }
                // No lets the switch go ahead without storing, so the left strip keeps its earlier
                // stored choices and the list edits are dropped when it is reloaded.
                case DialogResult.No:
                    {
                        break;
                    }
                case DialogResult.Cancel:
                    {
                        handled = false;
                        break;
                    }
            }

            if (!handled)
            {
                // Puts the combo back on the strip whose lists are still shown; this does not
                // raise the commit event again.
                toolbarMenuComboBox.SelectedIndex = lastSelectedStripIndex;
            }

            return handled;
        }

        private bool IsSelectedToolstripModified()
        {
            // Compares what is shown with the stored choices of the strip being shown, not with
            // the strip's live items.
            if (lastSelectedStripIndex != -1) //Storing the last changes, if at all
            {
                StripAndName stripAndName = (StripAndName)toolbarMenuComboBox.Items[lastSelectedStripIndex];
                if (toolStripToItemsMapping.ContainsKey(stripAndName.Strip))
                {
                    // Every read-back builds new separator objects, so separators can never match
                    // by reference; the loop below treats any two separators as equal and compares
                    // other items by their ToString text.
                    ToolStripItem[] tsi = getCurrentSelectedItems();
                    ToolStripItemMap tsis = toolStripToItemsMapping[stripAndName.Strip] as ToolStripItemMap;
                    // A missing or wrongly typed map entry counts as unchanged.
                    if (tsis == null)
                    {
                        return false;
                    }

                    ToolStripItem[] usi = tsis.userSelectedItems;

                    // A different count already proves a change. For example, adding one separator
                    // makes 4 shown entries against 3 stored ones.
                    if (tsi.Length != usi.Length)
                    {
                        return true;
                    }
                    
                    for (int i = 0; i < tsi.Length; i++)
                    {
                        ToolStripItem a = tsi[i];
                        ToolStripItem b = usi[i];
                        //check for separators
                        if(a is ToolStripSeparator && b is ToolStripSeparator)
                        {
                            continue;
                        }

                        if(string.Compare(b.ToString(), a.ToString()) != 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Pull all the items from the parentCustomizer and conditionally display them in the available item lists. 
        /// </summary>
        /// <param name="in_strip">The ToolStripItem to extract the available items from.</param>
        private void populateAvailableItemsForStrip(BrariVanToolStrip in_strip, ToolStripItem[] in_items)
        {
            //Insert the new unselected items
            availableItemsListBox.Items.Clear();
            // Always index 0, with a null Item, and never removed by addButton_Click, so a
            // separator can be added any number of times and determineReinsertIndex can fall back
            // to index 1 right after it.
            ItemAndName ian = new ItemAndName();
            ian.Name = SEPARATOR_NAME;
            ian.Item = null;
            availableItemsListBox.Items.Add(ian);

            for (int i = 0; i < in_items.Length; i++)
            {
                //Don't show existing separators, the user cannot select the same one twice.
                //Also, don't show items that have been transferred to another toolstrip
                if (!(in_items[i] is ToolStripSeparator) && in_items[i].Tag == in_strip &&
                    !stripContainsItem(in_strip, in_items[i]))
                {
                    ian = new ItemAndName();
                    string str = in_items[i].Name;
                    // These button types show their tooltip text in the list; other items keep
                    // their Name.
                    if (in_items[i] is BrariVanToolStripButton)
                    {
                        BrariVanToolStripButton tsb = in_items[i] as BrariVanToolStripButton;
                        str = tsb == null ? UNKNOWN_ITEM : tsb.ToolTipText;
                    }
                    else if (in_items[i] is BrariVanToolStripSplitButton)
                    {
                        BrariVanToolStripSplitButton tssb = in_items[i] as BrariVanToolStripSplitButton;
                        str = tssb == null ? UNKNOWN_ITEM : tssb.ToolTipText;
                    }
                    else if (in_items[i] is BrariVanToolStripDropDownButton)
                    {
                        BrariVanToolStripDropDownButton tsddb = in_items[i] as BrariVanToolStripDropDownButton;
                        str = tsddb == null ? UNKNOWN_ITEM : tsddb.ToolTipText;
                    }
                    ian.Name = str;
                    ian.Item = in_items[i];
                    availableItemsListBox.Items.Add(ian);
                }
            }
        }

        /// <summary>
        ///  Appends the user selected items to the current items listbox.
        /// </summary>
        /// <param name="in_strip">The ToolStrip in which to extract the selected items from.</param>
        private void populateCurrentItemsForStrip(BrariVanToolStrip in_strip)
        {
            // Fetch any user-selected items and place them in the Current list
            currentItemsListBox.Items.Clear();
            ItemAndName ian;
            // Stored choices if this strip was visited before, otherwise a copy of the strip's
            // live items.
            ToolStripItem[] selectedItems = fetchSelectedItemsForStrip(in_strip);
            for (int i = 0; i < selectedItems.Length; i++)
            {
                ian = new ItemAndName();
                // Existing separators become plain separator entries with no Item, the same as the
                // ones added from the available list.
                if (selectedItems[i] is ToolStripSeparator)
                {
                    ian.Name = SEPARATOR_NAME;
                    ian.Item = null;
                }
                else
                {
                    string txt = selectedItems[i].Name;
                    if (selectedItems[i] is CustomToolStripButton)
                    {
                        // Custom buttons show their command name, or the command tooltip when the
                        // name is null.
                        CustomToolStripButton ctsb = selectedItems[i] as CustomToolStripButton;
                        txt = ctsb == null
                            ? UNKNOWN_ITEM
                            : (ctsb.Command.CommandName ?? ctsb.Command.CommandTooltip);
                    }
                    else if (selectedItems[i] is BrariVanToolStripButton)
                    {
                        BrariVanToolStripButton tsb =
                            selectedItems[i] as BrariVanToolStripButton;
                        txt = tsb == null ? UNKNOWN_ITEM : tsb.ToolTipText;
                    }
                    else if (selectedItems[i] is BrariVanToolStripSplitButton)
                    {
                        BrariVanToolStripSplitButton tssb =
                            selectedItems[i] as BrariVanToolStripSplitButton;
                        txt = tssb == null ? UNKNOWN_ITEM : tssb.ToolTipText;
                    }
                    else if (selectedItems[i] is BrariVanToolStripDropDownButton)
                    {
                        BrariVanToolStripDropDownButton tsddb =
                            selectedItems[i] as BrariVanToolStripDropDownButton;
                        txt = tsddb == null ? UNKNOWN_ITEM : tsddb.ToolTipText;
                    }
                    ian.Name = txt;
                    ian.Item = selectedItems[i];
                }
                // Inserting an anchor at the end of the array to force new items to pop
                // into the list from the available items.
                currentItemsListBox.Items.Add(ian);
            }
            // Added after every real entry, so the anchor's index is always Count - 1; the move,
            // remove and read-back code depends on that.
            ian = new ItemAndName();
            ian.Name = ANCHOR_SEPARATOR;
            ian.Item = null;
            currentItemsListBox.Items.Add(ian);
        }
       
        /// <summary>
        /// Draws the image, if present, for the particular index passed in.
        /// </summary>
        /// <param name="e">The Drawing event arguments.</param>
        private void drawItemForListBox(ListBox in_listBox, DrawItemEventArgs in_diea)
        {
            Brush b = null;

            // Paints the normal or highlight background for the row before the icon and text go on
            // top.
            in_diea.DrawBackground();
            ItemAndName ian = (ItemAndName)in_listBox.Items[in_diea.Index];

            // Separator and anchor entries have no Item, so they get text only and no icon lookup.
            if (!ian.Name.Equals(SEPARATOR_NAME) && !ian.Name.Equals(ANCHOR_SEPARATOR))
            {
                in_diea.Graphics.SmoothingMode = SmoothingMode.HighQuality;

                // A direct Image wins over ImageIndex. The index path draws from the owning
                // strip's ImageList at the same spot, one pixel inside the row.
                if (ian.Item.Image != null)
                {
                    // Scaled to 16 by 16, which SetListBoxProps sized the rows to fit.
                    in_diea.Graphics.DrawImage(ian.Item.Image,
                        new Rectangle(in_diea.Bounds.Left + 1, in_diea.Bounds.Top + 1, 16, 16));


                }
                else if (ian.Item.ImageIndex >= 0)
                {
                    ian.Item.Owner.ImageList.Draw(in_diea.Graphics, new Point(
                        in_diea.Bounds.Left + 1, in_diea.Bounds.Top + 1),
                        ian.Item.ImageIndex);
                }
            }

            //Work-around for VS2005 bug.
            //http://lab.msdn.microsoft.com/productfeedback/ViewFeedback.aspx?feedbackid=35cd6993-45py-3d9f-1e80-e3115e5fc06c

            bool selected = !((in_diea.State & DrawItemState.Selected) == 0);

            try
            {
                if (selected)
                {
                    // Selected text uses the list's background colour so it stands out against the
                    // highlight; this same colour is used for both lists.
                    b = new SolidBrush(availableItemsListBox.BackColor);
                }
                else
                {
                    // The anchor is drawn greyed, apart from real separators.
                    b = ian.Name.Equals(ANCHOR_SEPARATOR)
                        ? new SolidBrush(SystemColors.ControlDark)
                        : new SolidBrush(SystemColors.ControlText);
                }

                // The text starts at x = 18, just right of the 16-pixel icon, and ToString turns
                // both marker names into the localized separator label.
                in_diea.Graphics.DrawString(ian.ToString(), Font, b, 18, (float)(in_diea.Bounds.Top + 2));
                if (selected)
                {
                    in_diea.DrawFocusRectangle();
                }
            }
            finally
            {
                // The brush is created on every draw, so it is freed here even if drawing throws.
                if (b != null)
                {
                    b.Dispose();
                }
            }
        }

        private void availableItemsListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Both lists share one drawing routine; each handler passes its own inner ListBox so
            // the row index is read from the right list.
            drawItemForListBox(availableItemsListBox.ListBox, e);
        }

        private void currentItemsListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            drawItemForListBox(currentItemsListBox.ListBox, e);
        }
        #endregion
        #endregion

        #region private methods - event handling
        /// <summary>
        /// Function to call when the user clicks the "Add Button."  
        /// This function will determine what is selected in the availableItemsListbox,
        /// copy the item into the currentItemsListBox, and remove the item from the available items
        /// listbox.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            // With no selection there is nothing to move.
            int i = availableItemsListBox.SelectedIndex;

            if (i == -1)
            {
                return;
            }

            ItemAndName ian = (ItemAndName)availableItemsListBox.Items[i];
            // The separator entry stays in the available list, and a new entry goes into the
            // current list so the two lists never share one object.
            if (ian.Item == null)
            {
                // Clone a new separator ian
                ian = new ItemAndName();
                ian.Name = SEPARATOR_NAME;
                ian.Item = null;
            }

            int j = currentItemsListBox.SelectedIndex;
            if (j == -1)
            {
                // With nothing selected in the current list, the item goes just before the anchor,
                // which is the end of the real items.
                j = currentItemsListBox.Items.Count - 1;
            }

            // Insert (or clone new) item at correct position; remove from Available
            currentItemsListBox.Items.Insert(j, ian);
            if (ian.Item != null)
            {
                availableItemsListBox.Items.Remove(ian);
                // Keeps a selection in place for repeated adds: the next item slides into index i,
                // or when the last one was taken the one above is picked. For example, removing
                // index 2 from 3 entries leaves 2 entries and selects index 1.
                if (i < availableItemsListBox.Items.Count)
                {
                    availableItemsListBox.SelectedIndex = i;
                }
                else
                {
                    availableItemsListBox.SelectedIndex = i - 1;
                }
            }

            IsDirty = true;
            updateButtons();
        }

        /// <summary>
        /// Routine to execute upon clicking the Remove Button.  This routine takes the 
        /// selected item in the currentItemsListBox and removes it, while also re-inserting
        /// the item back into the availableItemsListBox.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            int i = currentItemsListBox.SelectedIndex;

            // Can't delete bottom now-spacer
            if (i == -1 || i == (currentItemsListBox.Items.Count - 1))
            {
                return;
            }

            ItemAndName ian = (ItemAndName)currentItemsListBox.Items[i];

            // Only real items return to the available list; separator entries are simply dropped.
            if (ian.Item != null)
            {
                BrariVanToolStrip tsr = ((StripAndName)toolbarMenuComboBox.SelectedItem).Strip;
                // Puts the item back in its base order, just after the nearest earlier base item
                // still in the available list.
                int j = determineReinsertIndex(tsr,
                    availableItemsListBox.ListBox, ian.Item);
                if (j != -1) // Might be a custom button
                {
                    availableItemsListBox.Items.Insert(j, ian);
                }

                
            }
            // Deletion routine
            currentItemsListBox.Items.Remove(ian);

            // Keeps the same index selected unless that would land on the anchor. For example,
            // removing B from [A, B, anchor] leaves [A, anchor], so index 0 is selected.
            if (i < currentItemsListBox.Items.Count - 1) // Bottom item now not selectable
            {
                currentItemsListBox.SelectedIndex = i;
            }
            else
            {
                currentItemsListBox.SelectedIndex = i - 1;
            }

            IsDirty = true;
            updateButtons();
        }

        /// <summary>
        /// Routine to move up items in the currentItemsListbox.  This routine
        /// moves the current selected item up one spot in the list control.
        /// </summary>
        private void moveUpButton_Click(object sender, EventArgs e)
        {
            int i = currentItemsListBox.SelectedIndex;

            // Index 0 has nothing above it, and the anchor at the last index must stay last.
            if (i == -1 || i == 0 || i == (currentItemsListBox.Items.Count - 1))
            {
                return;
            }

            object item = currentItemsListBox.SelectedItem;

            // Removing by index and reinserting one place up swaps the item with its upper
            // neighbour; the selection follows it.
            currentItemsListBox.Items.RemoveAt(i);
            currentItemsListBox.Items.Insert(i - 1, item);
            currentItemsListBox.SelectedIndex = i - 1;

            updateButtons();
        }

        /// <summary>
        /// Routine to move down items in the currentItemsListbox.  This routine
        /// moves the current selected item down one spot in the list control.
        /// </summary>
        private void moveDownButton_Click(object sender, EventArgs e)
        {
            int i = currentItemsListBox.SelectedIndex;
            // Item out of bounds to deal with
            if (i == -1 || i == (currentItemsListBox.Items.Count - 2) ||
                i == (currentItemsListBox.Items.Count - 1))
            {
                return;
            }

            object item = currentItemsListBox.SelectedItem;

            currentItemsListBox.Items.Remove(item);
            // After the removal the index i + 1 sits directly below the old spot, which swaps the
            // item with its lower neighbour.
            currentItemsListBox.Items.Insert(i + 1, item);
            currentItemsListBox.SelectedIndex = i + 1;
            updateButtons();
        }

        /// <summary>
        /// Routine to update the buttons based on the state of the interface.
        /// </summary>
        private void updateButtons()
        {
            // Add depends only on a selection in the available list; its separator entry can
            // always be added.
            addButton.Enabled = !(availableItemsListBox.SelectedIndex == -1);

            //The form is initialized with a separator itemlist to prevent the "New" button from ever getting disabled.
            removeButton.Enabled = currentItemsListBox.Items.Count > 0;

            //Don't allow move up for first item (index 0), the separator item (last index), or empty items; likewise,
            //don't let them move down when the selected item is second-to-last or separator
            if (currentItemsListBox.Items.Count > 1 && currentItemsListBox.SelectedIndex > 0 &&
                    currentItemsListBox.SelectedIndex != (currentItemsListBox.Items.Count-1))
            {
                moveUpButton.Enabled = true;
            }
            else
            {
                moveUpButton.Enabled = false;
            }

            // Move Down needs a selected entry above the last real item, at index Count - 2, so it
            // never swaps with the anchor.
            if (currentItemsListBox.Items.Count > 0 && currentItemsListBox.SelectedIndex >= 0 &&
                currentItemsListBox.SelectedIndex < currentItemsListBox.Items.Count - 2)
            {
                moveDownButton.Enabled = true;
            }
            else
            {
                moveDownButton.Enabled = false;
            }

            // This check decides the Remove state: a selected entry that is not the anchor at
            // index Count - 1.
            if (currentItemsListBox.Items.Count > 0 && currentItemsListBox.SelectedIndex >= 0 &&
                currentItemsListBox.SelectedIndex != currentItemsListBox.Items.Count -1)
            {
                removeButton.Enabled = true;
            }
            else
            {
                removeButton.Enabled = false;
            }

            // New is always allowed because a custom button can be inserted even when the current
            // list holds only the anchor.
            newButton.Enabled = true;
            editButton.Enabled = false;

            if (currentItemsListBox.Items.Count > 0 && currentItemsListBox.SelectedIndex >= 0 && currentItemsListBox.SelectedIndex != currentItemsListBox.Items.Count - 1)
            {
                ItemAndName ian = currentItemsListBox.SelectedItem as ItemAndName;
                if (ian != null)
                {
                    // Edit works only on custom buttons, since the edit dialog builds a
                    // CustomToolStripButton.
                    editButton.Enabled = ian.Item is CustomToolStripButton;
                }
            }
        }

        /// <summary>
        /// Stores the available items for the selected ToolStrip intitally.
        /// </summary>
        /// <param name="in_strip"></param>
        /// <param name="in_items"></param>
        private void storeAvailableItemsForStrip(BrariVanToolStrip in_strip, ToolStripItem[] in_items)
        {
            //store all available items for this strip
            if (toolStripToItemsMapping.ContainsKey(in_strip))
            {
                // On a revisit only the base items are refreshed; userSelectedItems stays, so
                // earlier choices survive coming back to a strip.
                ToolStripItemMap tsim = (ToolStripItemMap)toolStripToItemsMapping[in_strip];
                tsim.baseAvailableItems = in_items;//NOTE: DOES NOT COPY ARRAY
                toolStripToItemsMapping[in_strip] = tsim;
                return;
            }

            //create a map for the strips and set the base items;
            //the initially selected items are filled in later.
            ToolStripItemMap map = new ToolStripItemMap();
            map.baseAvailableItems = in_items;//NOTE: DOES NOT COPY ARRAY
            // A null value tells fetchSelectedItemsForStrip to use the strip's live items and
            // tells initSelectedItemsForStrip to take a first snapshot.
            map.userSelectedItems = null;
            toolStripToItemsMapping.Add(in_strip, map);
            return;
        }

        /// <summary>
        /// This routine attempts to store the selected items into a hashtable each
        /// time a user clicks/changes the combobox's value.
        /// </summary>
        private void storeSelectedItemsForLastStrip()
        {
            // Stores the list shown for the strip at lastSelectedStripIndex. It must run before
            // that index moves to a new strip.
            if (lastSelectedStripIndex != -1) //Storing the last changes, if at all
            {
                StripAndName san = (StripAndName)toolbarMenuComboBox.Items[lastSelectedStripIndex];
                if (toolStripToItemsMapping.ContainsKey(san.Strip))
                {
                    ToolStripItemMap tsim = (ToolStripItemMap)toolStripToItemsMapping[san.Strip];
                    // Read-back drops the anchor and turns separator entries into new separators.
                    tsim.userSelectedItems = getCurrentSelectedItems();
                    // Also changes the live strip, placing and re-parenting custom buttons at once
                    // rather than waiting for the parent to apply the result.
                    StoreNewCustomItems(san, tsim);
                    toolStripToItemsMapping[san.Strip] = tsim;
                }
            }
        }

        private static void StoreNewCustomItems(StripAndName san, ToolStripItemMap tsim)
        {
            // Images are cleared on every custom button already on the strip, and then stored
            // again only for those the user kept, so a dropped button is left without its stored
            // image.
            if (san.Strip != null && san.Strip.Items != null)
            {
                // Always start with no images on any existing buttons on this toolstrip because they got deleted.
                for (int i = 0; i < san.Strip.Items.Count; i++)
                {
                    CustomToolStripButton ctsb = san.Strip.Items[i] as CustomToolStripButton;
                    if (ctsb != null)
                    {
                        ctsb.DeleteButtonImage();
                    }
                }

                // Add any new buttons (reuse any existing buttons) to the app toolstrip
                for (int i = 0; i < tsim.userSelectedItems.Length; i++)
                {
                    CustomToolStripButton ctsb = tsim.userSelectedItems[i] as CustomToolStripButton;
                    if (ctsb != null)
                    {
                        // If it's not existing then insert as the correct position
                        if (!(san.Strip.Items.Contains(ctsb)))
                        {
                            // Inserted at its index in the chosen items, which counts separators
                            // too. For example, a custom button fourth in the choices goes to
                            // Items index 3.
                            san.Strip.Items.Insert(Math.Min(i, san.Strip.Items.Count), ctsb);
                        }

                        // We need to point to ourselves because the user might have clicked ok without first
                        // selecting another toolstrip and we always read our own records later anyway.
                        ctsb.SetParent(san.Strip);
                        // Called for every kept custom button, including ones already on the strip
                        // whose images were just deleted above.
                        ctsb.StoreButtonImage();
                    }
                }
            }
        }

        ///<summary>
        ///If no user input exists yet, then use the default selected items from the toolstrip.
        ///</summary>
        private void initSelectedItemsForStrip()
        {
            //Note: DOES NOT COPY ARRAY
            //set the last modified selected items based on toolstrip
            if (lastSelectedStripIndex != -1) //Storing the last changes, if at all
            {
                StripAndName san = (StripAndName)toolbarMenuComboBox.Items[lastSelectedStripIndex];
                if (toolStripToItemsMapping.ContainsKey(san.Strip))
                {
                    ToolStripItemMap tsim = (ToolStripItemMap)toolStripToItemsMapping[san.Strip];
                    //only copy elements if null
                    if (tsim.userSelectedItems == null)
                    {
                        tsim.userSelectedItems = getCurrentSelectedItems();
                    }
                }
            }
        }

        /// <summary>
        /// Method within the CustomizeToolStripForm class which handles the return
        /// of the target ToolStrip's selected items (the last customized items.)
        /// </summary>
        /// <param name="in_strip">The BrariVanToolStrip to fetch the selected items from.</param>
        /// <returns>The ToolStripItems that are selected and associabed w/the specified strip.</returns>
        private ToolStripItem[] fetchSelectedItemsForStrip(BrariVanToolStrip in_strip)
        {
            // Returns the stored array itself, so changes to it show up in the map.
            if (toolStripToItemsMapping.ContainsKey(in_strip))
            {
                ToolStripItemMap tsim = (ToolStripItemMap)toolStripToItemsMapping[in_strip];
                if (tsim.userSelectedItems != null)
                {
                    return tsim.userSelectedItems;

                }
            }

            // With no stored choices, a new array copied from the strip's live items is returned,
            // so later changes to the strip don't change it.
            ToolStripItem[] items = new ToolStripItem[in_strip.Items.Count];
            in_strip.Items.CopyTo(items, 0);
            return items;
        }

        /// <summary>
        /// Method used within the CustomizeToolStripForm class to handle the
        /// return of the target ToolStrip's available items (the initial available items.)
        /// </summary>
        /// <param name="in_strip">The BrariVanToolStrip to fetch the available items from.</param>
        /// <returns>An array of available items associated with the passed-in ToolStrip.</returns>
        private ToolStripItem[] fetchAvailableItemsForStrip(BrariVanToolStrip in_strip)
        {
            // Only strips already loaded through the combo handler have an entry; any other strip
            // throws.
            if (toolStripToItemsMapping.ContainsKey(in_strip))
            {
                ToolStripItemMap tsim = (ToolStripItemMap)toolStripToItemsMapping[in_strip];
                return tsim.baseAvailableItems;
            }

            throw new ArgumentException("Invalid ToolStrip");
        }

        /// <summary>
        /// Translates the ListBox items in the currentItemsListBox into an array of ToolStripItems to be used
        /// at some later date.
        /// </summary>
        /// <returns>An array of ToolStripItems that were manipulated by the user.</returns>
        private ToolStripItem[] getCurrentSelectedItems()
        {
            ArrayList currentItemsAL = new ArrayList();

            // Loop through the currentItems except the last item (anchor spacer)
            for (int i = 0; i < currentItemsListBox.Items.Count - 1; i++)
            {
                ItemAndName ian = (ItemAndName)currentItemsListBox.Items[i];
                if (ian.Name.Equals(SEPARATOR_NAME))
                {
                    // A new separator object per entry, which is why modified-checks compare
                    // separators by type and not by reference.
                    currentItemsAL.Add(new ToolStripSeparator());
                }
                else
                {
                    currentItemsAL.Add(ian.Item);
                }
            }

            return (ToolStripItem[])currentItemsAL.ToArray(typeof(ToolStripItem));
        }

        /// <summary>
        /// Locates the correct place to return an item to the availableItemsListbox.
        /// Called when one considers removing an item from the currentItemsListbox.
        /// </summary>
        /// <param name="in_strip">The target ToolStrip that the item being removed is associated with.</param>
        /// <param name="in_currentAvailable"></param>
        /// <param name="in_item"></param>
        /// <returns></returns>
        private int determineReinsertIndex(BrariVanToolStrip in_strip,
            ListBox in_currentAvailable, ToolStripItem in_item)
        {
            int i = 0;
            // Base order is the order in which the parent gave the items, and the reinsert
            // position copies it.
            ToolStripItem[] itemsAvailable = fetchAvailableItemsForStrip(in_strip);

            // Finds the removed item's position in the base items. If no match comes first, i ends
            // at Length - 1, so the item is placed as if it were the last base item.
            for (; i < itemsAvailable.Length - 1; i++)
            {
                if (itemsAvailable[i] == in_item)
                {
                    break;
                }
            }

            // Loop back i-1 spots (no beginning or end separator at idx 0 i == (n-1))
            for (int j = i - 1; j >= 0; j--)
            {
                int k = getIndexOfToolStripItem(itemsAvailable[j], in_currentAvailable);

                if (k != -1)
                {
                    return k + 1;
                }
            }

            // When no earlier base item is in the list, the slot is 1, right after the separator
            // entry; every result is therefore at least 1.
            return 1; // Right after initial separator
        }

        /// <summary>
        /// Returns the matched index of the ToolStripItem to search for.
        /// Parameters:
        /// </summary>
        /// <param name="in_item">The ToolStripItem to search for.</param>
        /// <returns>Returns the index of the ToolStripItem in the array.  Returns -1 if not found.</returns>
        private static int getIndexOfToolStripItem(ToolStripItem in_item, ListBox in_listBox)
        {
            // Matches by reference and skips entries with a null Item, so separators and the
            // anchor never match.
            for (int i = 0; i < in_listBox.Items.Count; i++)
            {
                ItemAndName ian = (ItemAndName)in_listBox.Items[i];
                if (ian.Item != null && ian.Item == in_item)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// The button states depend on both lists' selections, so each selection change refreshes
        /// them.
        /// </summary>
        private void availableItemsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateButtons();
        }

        private void currentItemsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateButtons();
        }

        private void CustomizeToolStripForm_Load(object sender, EventArgs e)
        {
            // Repeats the selection from the constructor; the code sets the index without raising
            // the commit event, so the lists are not reloaded.
            selectToolStripInCombo(initialStripToSelect);
            updateButtons();
        }

        private bool stripContainsItem(BrariVanToolStrip in_strip, ToolStripItem in_item)
        {
            // Searches the stored choices, or the live items of a strip never visited, comparing
            // by reference.
            ToolStripItem[] tsiArr = fetchSelectedItemsForStrip(in_strip);
            foreach (ToolStripItem tsi in tsiArr)
            {
                if (tsi == in_item)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks every strip in the combo, so it can tell whether an item is placed on any toolbar
        /// at all.
        /// </summary>
        public bool anyStripsContainItem(ToolStripItem in_item)
        {
            for (int i = 0; i < toolbarMenuComboBox.Items.Count; i++)
            {
                StripAndName san = (StripAndName)toolbarMenuComboBox.Items[i];
                if (stripContainsItem(san.Strip, in_item))
                {
                    return true;
                }
            }

            return false;
        }

        private void availableItemsListBox_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row does the same as the matching Add or Remove button, with the
            // same checks.
            addButton_Click(sender, e);
        }

        private void currentItemsListBox_DoubleClick(object sender, EventArgs e)
        {
            removeButton_Click(sender, e);
        }

        /// <summary>
        /// Method to handle when the Close is clicked on.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            bool shouldClose = true;
            // Refusing to lose custom buttons still closes the dialog, but with Cancel, and the
            // shown strip's list is not stored.
            if (IsRemovingCustomButtons && !ShouldRemoveCustomButtons())
            {
                DialogResult = DialogResult.Cancel;
                shouldClose = false;
            }

            if (shouldClose)
            {
                // The list shown has not been stored yet; it must be written to the map before the
                // parent reads the result.
                storeSelectedItemsForLastStrip();
                this.DialogResult = DialogResult.OK;
            }

            Close();
        }

        private void dialogButtonBar1_CancelButtonClick(object sender, EventArgs e)
        {
            // Asks only when something changed. Yes takes the same path as accepting, and any
            // other answer closes with Cancel.
            if (IsDirty && TDE.ShowDialog(Localizer.GetLabelLocalized(SaveChangesMessageId),
                        Localizer.GetLabelLocalized(SaveChangesMessageId),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (IsRemovingCustomButtons && !ShouldRemoveCustomButtons())
                {
                    // Refusing to lose custom buttons returns without closing, so the dialog stays
                    // open with the edits in place.
                    return;
                }
                storeSelectedItemsForLastStrip();
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }

            this.Close();
        }

        private bool ShouldRemoveCustomButtons()
        {
            // The localized message is a format string whose first placeholder gets the names of
            // the custom buttons in the available list.
            string msg = string.Format(Localizer.GetLabelLocalized(RemoveCustomButtonsMessageId), FormatCustomButtonsToRemove());
            return TDE.ShowDialog(msg, Localizer.GetLabelLocalized(ChangeSelectionCaptionId),
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private string FormatCustomButtonsToRemove()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (ItemAndName ian in availableItemsListBox.Items)
            {
                if (ian.Item != null && ian.Item.GetType() == typeof(CustomToolStripButton))
                {
                    // Each name is preceded by a line break. For example, two buttons named Foo
                    // and Bar give "\nFoo\nBar", which puts them on their own lines under the
                    // message.
                    sb.Append(Environment.NewLine).Append(ian.Name);
                }
            }

            return sb.ToString();
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            CustomToolStripCommand cmd = new CustomToolStripCommand();
            // This first button only carries a null image into the dialog; on OK it is replaced by
            // a new one without a parent, which StoreNewCustomItems later links to the strip.
            CustomToolStripButton b = new CustomToolStripButton(CurrentToolStrip, cmd);
            if (!ShowCustomizeDialog(cmd, ref b))
            {
                return;
            }

            IsDirty = true;
            // The new button goes straight into the current list and not into any map entry; it
            // only reaches the strip when the list is stored.
            InsertCustomButton(b);
        }

        private void InsertCustomButton(CustomToolStripButton btn)
        {
            ItemAndName ian = new ItemAndName();
            ian.Item = btn;
            // Shown by command name, or by tooltip when the name is null, matching
            // populateCurrentItemsForStrip.
            ian.Name = btn.Command.CommandName ?? btn.Command.CommandTooltip;

            int ndx = currentItemsListBox.SelectedIndex;
            if (ndx == -1)
            {
                // With nothing selected, the button goes just before the anchor.
                ndx = currentItemsListBox.Items.Count - 1;
            }

            currentItemsListBox.Items.Insert(ndx, ian);
            updateButtons();
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            ItemAndName ian = currentItemsListBox.SelectedItem as ItemAndName;
            if (ian == null)
            {
                return;
            }

            CustomToolStripButton btn = ian.Item as CustomToolStripButton;
            if (btn == null)
            {
                return;
            }
            CustomToolStripCommand cmd;
            if (btn.Command == null)
            {
                // A button without a command gets a new one named after its list entry, so the
                // dialog has something to edit.
                cmd = new CustomToolStripCommand();
                cmd.CommandName = ian.Name;
            }
            else
            {
                // Editing a clone means a cancelled dialog leaves the original command untouched.
                cmd = btn.Command.Clone();
            }

            if (!ShowCustomizeDialog(cmd, ref btn))
            {
                return;
            }

            IsDirty = true;
            // The new button goes in at the old entry's index, pushing the old one down, and the
            // old one is then removed. For example, editing index 2 inserts at 2, the old entry
            // moves to 3, and removing it leaves the new button at 2.
            InsertCustomButton(btn);
            currentItemsListBox.Items.Remove(ian);
        }

        private bool ShowCustomizeDialog(CustomToolStripCommand cmd, ref CustomToolStripButton btn)
        {
            CustomToolStripButtonForm frm = new CustomToolStripButtonForm(cmd);
            // The sub-form gets both live item collections, not copies.
            frm.SelectedItems = currentItemsListBox.Items;
            frm.AvailableItems = availableItemsListBox.Items;

            // An existing button's image is shown in the dialog as the starting image.
            if (btn != null)
            {
                frm.ButtonImage = btn.Image;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // On OK a new button with no parent replaces the caller's button through the ref
                // parameter, built from the same command object that was passed to the sub-form
                // and given the dialog's image.
                btn = new CustomToolStripButton(null, cmd);
                btn.Image = frm.ButtonImage;
                frm.Dispose();
                return true;
            }

            frm.Dispose();
            return false;
        }

        private void dialogButtonBar1_HelpButtonClick(object sender, EventArgs e)
        {
            // Uses the help that the base dialog provides.
            base.Help();
        }
        #endregion

        #region auto - generated code
        /// <summary>
        /// Disposed in Dispose when managed resources are released.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Holds one StripAndName per strip; list order matches the array given to the constructor.
        /// </summary>
        private BrariVanLabeledComboBox toolbarMenuComboBox;
        /// <summary>
        /// Holds ItemAndName entries with the separator entry at index 0.
        /// </summary>
        private BrariVanLabeledListBox availableItemsListBox;
        /// <summary>
        /// Holds ItemAndName entries with the anchor entry always at the last index.
        /// </summary>
        private BrariVanLabeledListBox currentItemsListBox;
        private DialogButtonBar dialogButtonBar1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private BrariVanButton newButton;
        private BrariVanButton editButton;
        private BrariVanButton moveUpButton;
        private BrariVanButton moveDownButton;
        private BrariVanButton addButton;
        private BrariVanButton removeButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit dispose are the managed components freed; the finalizer path
            // skips them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf4 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf9 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf10 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf3 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf5 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf6 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer1 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf2 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf8 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf11 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf12 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf7 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf1 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            this.toolbarMenuComboBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledComboBox();
            this.availableItemsListBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledListBox();
            this.currentItemsListBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledListBox();
            this.dialogButtonBar1 = new BrariVan.Application.Framework.WinForms.DialogButtonBar();
            this.moveDownButton = new BrariVan.Application.Framework.WinForms.BrariVanButton();
            this.moveUpButton = new BrariVan.Application.Framework.WinForms.BrariVanButton();
            this.addButton = new BrariVan.Application.Framework.WinForms.BrariVanButton();
            this.removeButton = new BrariVan.Application.Framework.WinForms.BrariVanButton();
            this.newButton = new BrariVan.Application.Framework.WinForms.BrariVanButton();
            this.editButton = new BrariVan.Application.Framework.WinForms.BrariVanButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbarMenuComboBox
            // 
            this.toolbarMenuComboBox.Caption = "Toolbar:";
            this.toolbarMenuComboBox.CausesDirty = false;
            this.tableLayoutPanel1.SetColumnSpan(this.toolbarMenuComboBox, 3);
            this.toolbarMenuComboBox.DataSource = null;
            this.toolbarMenuComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolbarMenuComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolbarMenuComboBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.toolbarMenuComboBox.FormKey = null;
            this.toolbarMenuComboBox.HasPaddingForErrorIcon = false;
            this.toolbarMenuComboBox.IsValidationEnabled = false;
            this.toolbarMenuComboBox.Location = new System.Drawing.Point(10, 10);
            this.toolbarMenuComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.toolbarMenuComboBox.Name = "toolbarMenuComboBox";
            this.toolbarMenuComboBox.Size = new System.Drawing.Size(672, 36);
            this.toolbarMenuComboBox.TabIndex = 0;
            // 
            // availableItemsListBox
            // 
            this.availableItemsListBox.Caption = "&Available ToolStrip Items:";
            this.availableItemsListBox.CausesDirty = false;
            this.availableItemsListBox.DataSource = null;
            this.availableItemsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.availableItemsListBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.availableItemsListBox.FormKey = null;
            this.availableItemsListBox.HasPaddingForErrorIcon = false;
            this.availableItemsListBox.Location = new System.Drawing.Point(10, 56);
            this.availableItemsListBox.Margin = new System.Windows.Forms.Padding(0);
            this.availableItemsListBox.Name = "availableItemsListBox";
            this.availableItemsListBox.SelectedIndex = -1;
            this.availableItemsListBox.SelectedItem = null;
            this.availableItemsListBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.availableItemsListBox.Size = new System.Drawing.Size(285, 324);
            this.availableItemsListBox.TabIndex = 1;
            this.availableItemsListBox.DoubleClick += new System.EventHandler(this.availableItemsListBox_DoubleClick);
            this.availableItemsListBox.SelectedIndexChanged += new System.EventHandler(this.availableItemsListBox_SelectedIndexChanged);
            // 
            // currentItemsListBox
            // 
            this.currentItemsListBox.Caption = "Current ToolStrip &Items:";
            this.currentItemsListBox.CausesDirty = false;
            this.currentItemsListBox.DataSource = null;
            this.currentItemsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currentItemsListBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.currentItemsListBox.FormKey = null;
            this.currentItemsListBox.HasPaddingForErrorIcon = false;
            this.currentItemsListBox.Location = new System.Drawing.Point(397, 56);
            this.currentItemsListBox.Margin = new System.Windows.Forms.Padding(0);
            this.currentItemsListBox.Name = "currentItemsListBox";
            this.currentItemsListBox.SelectedIndex = -1;
            this.currentItemsListBox.SelectedItem = null;
            this.currentItemsListBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.currentItemsListBox.Size = new System.Drawing.Size(285, 324);
            this.currentItemsListBox.TabIndex = 2;
            this.currentItemsListBox.DoubleClick += new System.EventHandler(this.currentItemsListBox_DoubleClick);
            this.currentItemsListBox.SelectedIndexChanged += new System.EventHandler(this.currentItemsListBox_SelectedIndexChanged);
            // 
            // dialogButtonBar1
            // 
            this.dialogButtonBar1.AutoSize = true;
            this.dialogButtonBar1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dialogButtonBar1.CancelResult = System.Windows.Forms.DialogResult.Cancel;
            this.tableLayoutPanel1.SetColumnSpan(this.dialogButtonBar1, 3);
            this.dialogButtonBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dialogButtonBar1.FormDefaultButtons = true;
            this.dialogButtonBar1.Location = new System.Drawing.Point(10, 414);
            this.dialogButtonBar1.Margin = new System.Windows.Forms.Padding(0);
            metadataLeaf4.ComponentName = "helpButton";
            metadataLeaf4.Id = 3722;
            metadataLeaf9.ComponentName = "cancelButton";
            metadataLeaf9.Id = 3724;
            metadataLeaf10.ComponentName = "acceptButton";
            metadataLeaf10.Id = 3723;
            this.dialogButtonBar1.MetadataIds.Add(metadataLeaf4);
            this.dialogButtonBar1.MetadataIds.Add(metadataLeaf9);
            this.dialogButtonBar1.MetadataIds.Add(metadataLeaf10);
            this.dialogButtonBar1.MinimumSize = new System.Drawing.Size(300, 23);
            this.dialogButtonBar1.Name = "dialogButtonBar1";
            this.dialogButtonBar1.Padding = new System.Windows.Forms.Padding(0, 20, 5, 0);
            this.dialogButtonBar1.Size = new System.Drawing.Size(672, 47);
            this.dialogButtonBar1.TabIndex = 5;
            this.dialogButtonBar1.HelpButtonClick += new System.EventHandler(this.dialogButtonBar1_HelpButtonClick);
            this.dialogButtonBar1.AcceptButtonClick += new System.EventHandler(this.closeButton_Click);
            this.dialogButtonBar1.CancelButtonClick += new System.EventHandler(this.dialogButtonBar1_CancelButtonClick);
            this.dialogButtonBar1.ConsolidateMetadataIds();
            // 
            // moveDownButton
            // 
            this.moveDownButton.AutoSize = true;
            this.moveDownButton.Location = new System.Drawing.Point(574, 3);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(89, 23);
            this.moveDownButton.TabIndex = 1;
            this.moveDownButton.Text = "Move Down";
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.AutoSize = true;
            this.moveUpButton.Location = new System.Drawing.Point(479, 3);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(89, 23);
            this.moveUpButton.TabIndex = 0;
            this.moveUpButton.Text = "Move Up";
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(13, 13);
            this.addButton.Margin = new System.Windows.Forms.Padding(3, 13, 3, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "Add ->";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(13, 42);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 1;
            this.removeButton.Text = "<- Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // newButton
            // 
            this.newButton.Location = new System.Drawing.Point(13, 121);
            this.newButton.Margin = new System.Windows.Forms.Padding(3, 53, 3, 3);
            this.newButton.Name = "newButton";
            this.newButton.Size = new System.Drawing.Size(75, 23);
            this.newButton.TabIndex = 2;
            this.newButton.Text = "New";
            this.newButton.UseVisualStyleBackColor = true;
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // editButton
            // 
            this.editButton.Location = new System.Drawing.Point(13, 150);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 3;
            this.editButton.Text = "Edit";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.toolbarMenuComboBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.availableItemsListBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.currentItemsListBox, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.dialogButtonBar1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(692, 471);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)
            );
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 3);
            this.flowLayoutPanel1.Controls.Add(this.moveDownButton);
            this.flowLayoutPanel1.Controls.Add(this.moveUpButton);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(13, 383);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(666, 28);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.addButton);
            this.flowLayoutPanel2.Controls.Add(this.removeButton);
            this.flowLayoutPanel2.Controls.Add(this.newButton);
            this.flowLayoutPanel2.Controls.Add(this.editButton);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(298, 59);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.flowLayoutPanel2.Size = new System.Drawing.Size(96, 180);
            this.flowLayoutPanel2.TabIndex = 3;
            // 
            // CustomizeToolStripForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(692, 471);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormMetadataId = 3711;
            this.HelpButton = true;
            this.HelpContextId = 16;
            this.Location = new System.Drawing.Point(13, 14);
            metadataLeaf3.ComponentName = "BrariVanLabeledComboBox";
            metadataLeaf3.Id = 3712;
            metadataLeaf3.ThisComponent = this.toolbarMenuComboBox;
            metadataLeaf5.ComponentName = "BrariVanLabeledListBox";
            metadataLeaf5.Id = 3713;
            metadataLeaf5.ThisComponent = this.availableItemsListBox;
            metadataLeaf6.ComponentName = "BrariVanLabeledListBox";
            metadataLeaf6.Id = 3719;
            metadataLeaf6.ThisComponent = this.currentItemsListBox;
            metadataContainer1.ComponentName = "DialogButtonBar";
            metadataContainer1.MetadataIds.Add(metadataLeaf4);
            metadataContainer1.MetadataIds.Add(metadataLeaf9);
            metadataContainer1.MetadataIds.Add(metadataLeaf10);
            metadataContainer1.ThisComponent = this.dialogButtonBar1;
            metadataLeaf2.ComponentName = "moveDownButton";
            metadataLeaf2.Id = 3721;
            metadataLeaf2.ThisComponent = this.moveDownButton;
            metadataLeaf8.ComponentName = "moveUpButton";
            metadataLeaf8.Id = 3720;
            metadataLeaf8.ThisComponent = this.moveUpButton;
            metadataLeaf11.ComponentName = "addButton";
            metadataLeaf11.Id = 3715;
            metadataLeaf11.ThisComponent = this.addButton;
            metadataLeaf12.ComponentName = "removeButton";
            metadataLeaf12.Id = 3716;
            metadataLeaf12.ThisComponent = this.removeButton;
            metadataLeaf7.ComponentName = "newButton";
            metadataLeaf7.Id = 3717;
            metadataLeaf7.ThisComponent = this.newButton;
            metadataLeaf1.ComponentName = "editButton";
            metadataLeaf1.Id = 3718;
            metadataLeaf1.ThisComponent = this.editButton;
            this.MetadataIds.Add(metadataLeaf3);
            this.MetadataIds.Add(metadataLeaf5);
            this.MetadataIds.Add(metadataLeaf6);
            this.MetadataIds.Add(metadataContainer1);
            this.MetadataIds.Add(metadataLeaf2);
            this.MetadataIds.Add(metadataLeaf8);
            this.MetadataIds.Add(metadataLeaf11);
            this.MetadataIds.Add(metadataLeaf12);
            this.MetadataIds.Add(metadataLeaf7);
            this.MetadataIds.Add(metadataLeaf1);
            this.MinimumSize = new System.Drawing.Size(520, 400);
            this.Name = "CustomizeToolStripForm";
            this.ShowIcon = false;
            this.Text = "CustomizeToolStrip";
            this.Load += new System.EventHandler(this.CustomizeToolStripForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region nested types
        ///<summary>
        ///A holder class for the ToolStrip and the BrariVanComboBox item name.
        ///</summary>
        private class StripAndName
        {
            /// <summary>
            /// ComboBox "string" value.
            /// </summary>
            public string Name;
            /// <summary>
            /// ToolStrip reference.
            /// </summary>
            public BrariVanToolStrip Strip;
            /// <summary>
            /// Returns the Name of this object to represent it in ToString format.
            /// </summary>
            /// <returns>A string representing the combobox text.</returns>
            public override string ToString()
            {
                // Lets the combo show the strip's text without a display-member setting.
                return Name;
            }
        }

        ///<summary>
        ///A holder class for the ToolStripItem and the BrariVanListBox item name.
        ///</summary>
        internal class ItemAndName
        {
            /// <summary>
            /// ToolStripItem reference.
            /// </summary>
            public ToolStripItem Item;
            /// <summary>
            /// ListBox "string" value.
            /// </summary>
            public string Name;
            /// <summary>
            /// Returns the Name of this object to represent it in ToString format.
            /// </summary>
            /// <returns>A string formatted to present in a ListBox control.</returns>
            public override string ToString()
            {
                // Both marker names show the same localized separator label, so the anchor looks
                // like a separator and differs only by its greyed colour.
                if (Name.Equals(SEPARATOR_NAME) || Name.Equals(ANCHOR_SEPARATOR))
                {
                    return CustomizeToolStripForm._separatorName;
                }
                else
                {
                    // &amp; in a ListBox will look bad
                    return Name.Replace("&", "");
                }
            }
        }

        ///<summary>
        ///A structure to hold ToolStrip to ToolStripItem mapping.
        ///</summary>
        private class ToolStripItemMap
        {
            /// <summary>
            /// The full item set from the parent for the strip, refreshed on each visit; it gives
            /// the base order used when items return to the available list.
            /// </summary>
            public ToolStripItem[] baseAvailableItems;
            /// <summary>
            /// Null until the strip's first visit is snapshotted; afterwards it holds the last
            /// stored choices and is replaced each time they are stored.
            /// </summary>
            public ToolStripItem[] userSelectedItems;
        }
        #endregion
    }
}
