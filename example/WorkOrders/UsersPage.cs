/*
 * Loads every technician once, left-joined to this work order's assignments, and splits them into
 * unassigned and assigned BindingLists. These become the picker's source and picked lists. When
 * the window saves, Save replaces the work order's workorderuser rows with whatever _assigned then
 * holds, inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.DataAccess;

namespace BrariVan.Example.WorkOrders
{
    /// <summary>A user who can be assigned to work orders (row of technician).</summary>
    public class AssignableUser
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string FullName { get; set; }
    }

    /// <summary>
    /// The Users page: a BrariVanListPickerControl moving users between all users and those assigned to the
    /// work order; the assignment (workorderuser) is written when the window saves.
    /// </summary>
    public class UsersPage : Panel
    {
        private readonly BrariVanListPickerControl _picker = new BrariVanListPickerControl();
        /// <summary>
        /// The picked list; Save writes exactly its contents.
        /// </summary>
        private readonly BindingList<AssignableUser> _assigned = new BindingList<AssignableUser>();
        private readonly int _workOrderId;

        public UsersPage(BrariVanDetailWindow window, int workOrderId)
        {
            _workOrderId = workOrderId;
            BindingList<AssignableUser> others = new BindingList<AssignableUser>();
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                // The work order's id sits in the ON clause, not in WHERE, so every technician is
                // returned; u.workorderid is non-NULL only for those assigned to this order.
                // Sorting by fullname keeps both lists alphabetical when loaded.
                foreach (DataRow row in session.ExecuteQuery(
                    "SELECT t.technicianid, t.username, t.fullname, u.workorderid FROM technician t LEFT JOIN workorderuser u " +
                    "ON u.technicianid = t.technicianid AND u.workorderid = @p0 ORDER BY t.fullname", workOrderId).Rows)
                {
                    AssignableUser technician = new AssignableUser
                    {
                        Id = Convert.ToInt32(row["technicianid"]),
                        UserName = (string)row["username"],
                        FullName = (string)row["fullname"]
                    };
                    (row.IsNull("workorderid") ? others : _assigned).Add(technician);
                }
            }
            finally
            {
                session.Close();
            }
            _picker.Dock = DockStyle.Fill;
            _picker.SourceList = others;
            _picker.PickedList = _assigned;
            // Only FullName stays visible in the grids; Id and UserName are hidden.
            _picker.FieldNamesToHide = new List<string> { "Id", "UserName" };
            _picker.FieldNamesToAlwaysShow = new List<string> { "FullName" };
            Controls.Add(_picker);
            // The grids are loaded after both lists and the field settings are set.
            _picker.LoadGrids();
            window.Saved += (s, e) => Save();
        }

        public BrariVanListPickerControl Picker
        {
            get { return _picker; }
        }

        private void Save()
        {
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                session.BeginTransaction();
                // Delete-then-insert writes the whole set, so an empty _assigned leaves the work
                // order with no users.
                session.ExecuteNonQuery("DELETE FROM workorderuser WHERE workorderid = @p0", _workOrderId);
                foreach (AssignableUser technician in _assigned)
                {
                    session.ExecuteNonQuery("INSERT INTO workorderuser (workorderid, technicianid) VALUES (@p0, @p1)",
                        _workOrderId, technician.Id);
                }
                // Commit is reached only if the delete and every insert succeed.
                session.CommitTransaction();
            }
            finally
            {
                session.Close();
            }
        }
    }
}
