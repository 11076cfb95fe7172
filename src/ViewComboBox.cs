/*
 * Drop-down list that mirrors the saved views of the grid assigned to Grid and switches between
 * them. Picking an item sets the view manager's active view. The manager's events then flow back:
 * an active-view change updates the selection, and initialization, adds, renames and removals
 * rebind the whole list. Assigning Grid moves these subscriptions from the old grid's manager to
 * the new one.
 */
using System;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A combobox that manages switching views for a BrariVanGrid.
    /// </summary>
    public class ViewComboBox : ComboBox
    {
        private BrariVanGrid _grid;

        /// <summary>
        /// Construct the combobox and initialize it's properties.
        /// </summary>
        public ViewComboBox()
        {
            // DropDownList lets the user pick only an existing view, not type text.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SelectionChangeCommitted += new EventHandler(ViewComboBox_SelectionChangeCommitted);
        }

        private void ViewComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Requires Grid to be set and every item to be a BrariVanGridView; a user commit with
            // anything else throws.
            BrariVanGridView view = (BrariVanGridView)this.SelectedItem;
            _grid.ViewManager.ActiveView = view;
        }

       /// <summary>
        /// Gets or sets the BrariVanGrid that is associated with the combobox.
       /// </summary>
        public BrariVanGrid Grid
        {
            get
            {
                return _grid;
            }
            set
            {
                // The old manager is unhooked before the field changes and the new one hooked
                // after, so at most one manager raises events into this box.
                if (value != _grid)
                {
                    HookManager(false);
                    _grid = value;
                    HookManager(true);
                }
            }
        }

        /// <summary>
        /// Method allows only the view represented within the viewcombobox to be visible within
        /// the associated brarivangrid.
        /// </summary>
        public bool SelectViewByName(string name)
        {
            if (_grid == null)
                return false;

            return _grid.SelectViewByName(name);
        }

        /// <summary>
        /// Method allows only the view represented within the viewcombobox to be visible within
        /// the associated brarivangrid.
        /// </summary>
        public bool SelectViewByIndex(int index)
        {
            if (_grid == null)
                return false;

            return _grid.SelectViewByIndex(index);
        }

        private void HookManager(bool connecting)
        {
            // A grid with no view manager at the moment of assignment stays unhooked, and the list
            // is not filled.
            if (_grid == null || _grid.ViewManager == null)
                return;

            if (connecting)
            {
                _grid.ViewManager.ViewChanged += new System.EventHandler<ViewEventArgs>(ManagerActiveViewChanged);
                _grid.ViewManager.Initialized += new System.EventHandler(OnViewManagerInitialized);
                _grid.ViewManager.ViewAdded += new System.EventHandler<ViewEventArgs>(ManagerViewAdded);
                _grid.ViewManager.ViewRemoved += new System.EventHandler<ViewEventArgs>(ManagerViewRemoved);
                _grid.ViewManager.ViewRenamed += new System.EventHandler<ViewEventArgs>(ManagerViewRenamed);
            }
            else
            {
                // Removal works with new delegate instances because delegates compare equal by
                // target and method.
                _grid.ViewManager.ViewChanged -= new System.EventHandler<ViewEventArgs>(ManagerActiveViewChanged);
                _grid.ViewManager.Initialized -= new System.EventHandler(OnViewManagerInitialized);
                _grid.ViewManager.ViewAdded -= new System.EventHandler<ViewEventArgs>(ManagerViewAdded);
                _grid.ViewManager.ViewRemoved -= new System.EventHandler<ViewEventArgs>(ManagerViewRemoved);
                _grid.ViewManager.ViewRenamed -= new System.EventHandler<ViewEventArgs>(ManagerViewRenamed);
            }
        }

        private void ManagerActiveViewChanged(object sender, ViewEventArgs e)
        {
            // Checking first avoids reassigning the same item when the change started from this
            // box's own selection.
            if (SelectedItem != e.View)
            {
                SelectedItem = e.View;
            }
        }

        private void OnViewManagerInitialized(object sender, EventArgs e)
        {
            // Initialized events need the grid and its manager; their absence is raised as an
            // exception rather than ignored.
            if (_grid == null || _grid.ViewManager == null)
                throw new NullReferenceException("ViewManager");

            // The list is rebound to the manager's views and shows each view's DisplayText; the
            // active view is then selected.
            this.DataSource = _grid.ViewManager.Views;
            this.DisplayMember = "DisplayText";
            this.SelectedItem = _grid.ViewManager.ActiveView;
        }


        private void ManagerViewAdded(object sender, ViewEventArgs e)
        {
            // Added, renamed and removed views all rebuild the list in full, as initialization
            // does.
            OnViewManagerInitialized(sender, e);
        }

        private void ManagerViewRenamed(object sender, ViewEventArgs e)
        {
            OnViewManagerInitialized(sender, e);
        }

        private void ManagerViewRemoved(object sender, ViewEventArgs e)
        {
            OnViewManagerInitialized(sender, e);
        }
    }
}
