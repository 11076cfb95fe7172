/*
 * WorkOrderNote reads and deletes workordernote rows, opening a DBSession for each call and
 * closing it in finally. NotesPage shows one work order's notes in a DetailListControl sorted by
 * Created, with Delete as its one action. That action is enabled only on notes whose Author equals
 * the signed-in user's full name. After a delete the page queries the notes again rather than
 * editing the list it holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.DataAccess;

namespace BrariVan.Example.WorkOrders
{
    /// <summary>A note on a work order (row of workordernote).</summary>
    public class WorkOrderNote
    {
        public int Id { get; set; }
        public DateTime Created { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public string Category { get; set; }
        public string Text { get; set; }

        /// <summary>The notes of the work order.</summary>
        public static List<WorkOrderNote> FindByWorkOrder(int workOrderId)
        {
            var notes = new List<WorkOrderNote>();
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                // The LEFT JOIN keeps notes that have no category; their category comes back NULL.
                foreach (DataRow row in session.ExecuteQuery(
                    "SELECT n.*, c.name AS category FROM workordernote n LEFT JOIN workordernotecategory c " +
                    "ON c.workordernotecategoryid = n.categoryid WHERE n.workorderid = @p0", workOrderId).Rows)
                {
                    // Author and Subject are cast, so a NULL in those columns throws; Category and
                    // Text use as and become null.
                    notes.Add(new WorkOrderNote
                    {
                        Id = Convert.ToInt32(row["workordernoteid"]),
                        Created = (DateTime)row["createddate"],
                        Author = (string)row["author"],
                        Subject = (string)row["subject"],
                        Category = row["category"] as string,
                        Text = row["text"] as string
                    });
                }
            }
            finally
            {
                session.Close();
            }
            return notes;
        }

        public static void Delete(int id)
        {
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                session.ExecuteNonQuery("DELETE FROM workordernote WHERE workordernoteid = @p0", id);
            }
            finally
            {
                session.Close();
            }
        }
    }

    /// <summary>The Notes page: the work order's notes in a DetailListControl, newest first; a row's action deletes it
    /// (enabled on the notes the signed-in user wrote).</summary>
    public class NotesPage : Panel
    {
        private readonly DetailListControl _list = new DetailListControl();
        private readonly int _workOrderId;

        public NotesPage(BrariVanDetailWindow window, int workOrderId)
        {
            _workOrderId = workOrderId;
            _list.Dock = DockStyle.Fill;
            _list.SummaryFields.Add(new DetailField("Subject", "Subject"));
            _list.InfoFields.Add(new DetailField("Created", "Date"));
            _list.InfoFields.Add(new DetailField("Author", "Author"));
            _list.InfoFields.Add(new DetailField("Category", "Category"));
            _list.DescriptionFields.Add(new DetailField("Text", "Note"));
            _list.Actions = new ContextMenuStrip();
            // The same menu item serves as both the default action and the context-menu entry.
            _list.DefaultAction = new ToolStripMenuItem("Delete", null, OnDelete);
            _list.Actions.Items.Add(_list.DefaultAction);
            // This runs per item, comparing the note's Author with the signed-in user's FullName.
            _list.UpdateActionButton += (s, e) => e.Button.Enabled = ((WorkOrderNote)e.Item).Author == TDE.Credentials.FullName;
            // The view is built after every field list is filled and before sorting and data are
            // set.
            _list.BuildView();
            _list.SortedBy = "Created";
            _list.SetDataSource(WorkOrderNote.FindByWorkOrder(workOrderId));
            Controls.Add(_list);
        }

        public DetailListControl List
        {
            get { return _list; }
        }

        private void OnDelete(object sender, EventArgs e)
        {
            // With no selection, or with an item that is not a note, nothing is deleted.
            WorkOrderNote note = _list.SelectedItem as WorkOrderNote;
            if (note != null)
            {
                WorkOrderNote.Delete(note.Id);
                // The list is reloaded from the database, so it also shows changes made elsewhere.
                _list.SetDataSource(WorkOrderNote.FindByWorkOrder(_workOrderId));
            }
        }
    }
}
