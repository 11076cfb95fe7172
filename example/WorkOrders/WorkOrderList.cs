/*
 * Lists the work orders from the database and opens the one picked in a detail window. Reload
 * opens a short-lived session, rebinds the list box and puts the selection back at the same
 * position; it runs once at construction and again whenever the form is activated. Open loads one
 * work order through a session that is closed before the window is built, then shows it for
 * update, and OpenNew shows a fresh work order for creation.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.DataAccess;

namespace BrariVan.Example.WorkOrders
{
    /// <summary>
    /// The work orders of the database in a list; double-click or Enter opens one in its window.
    /// </summary>
    public class WorkOrderList : Form
    {
        /// <summary>
        /// OpenSelected casts each item to KeyValuePair&lt;int, string&gt;, so the list shows each
        /// pair's string and uses the int as the id handed to Open.
        /// </summary>
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Value" };

        public WorkOrderList()
        {
            Text = "Work orders";
            Size = new System.Drawing.Size(360, 500);
            Controls.Add(_list);
            Reload();
            _list.DoubleClick += (s, e) => OpenSelected();
            _list.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    OpenSelected();
                }
            };
            // Reloading on activation lets the list show changes saved in a work order window once
            // the user comes back to it.
            Activated += (s, e) => Reload();
        }

        private void Reload()
        {
            // The position is read before DataSource is replaced, because rebinding changes the
            // selection.
            int index = _list.SelectedIndex;
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                _list.DataSource = WorkOrder.List(session);
            }
            finally
            {
                session.Close();
            }
            // The old position is clamped to the new list: -1 (nothing selected) becomes 0, and 7
            // with 5 items becomes 4. With an empty list Min(0, -1) gives -1, which leaves nothing
            // selected.
            _list.SelectedIndex = System.Math.Min(System.Math.Max(index, 0), _list.Items.Count - 1);
        }

        private void OpenSelected()
        {
            // Nothing is selected when the list is empty, and then nothing opens.
            if (_list.SelectedItem != null)
            {
                Open(((KeyValuePair<int, string>)_list.SelectedItem).Key);
            }
        }

        /// <summary>Opens the work order of the id in its window.</summary>
        public static WorkOrderWindow Open(int id)
        {
            WorkOrder workOrder;
            // The finally closes the session even when Load throws; the exception then propagates
            // and no window is shown.
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                workOrder = WorkOrder.Load(session, id);
            }
            finally
            {
                session.Close();
            }
            var window = new WorkOrderWindow(workOrder, EditableObjectChangeType.Update);
            window.Show();
            return window;
        }

        /// <summary>Opens a new work order (change type Create) in its window.</summary>
        public static WorkOrderWindow OpenNew()
        {
            var window = new WorkOrderWindow(new WorkOrder(), EditableObjectChangeType.Create);
            window.Show();
            return window;
        }
    }
}
