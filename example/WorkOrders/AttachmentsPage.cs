/*
 * Shows and edits one work order's attachments, keyed by the work order id together with the fixed
 * type "WorkOrder". The constructor loads the stored attachments into _items and then into the
 * list view. Each later change calls the attachment handler for the file first, then persists or
 * deletes the BaseAttachment in its own short database session, keeping _items and _list.Items in
 * step. Sorting only replaces the list's comparer, built from the clicked column and an order that
 * flips when the same column is clicked again.
 */
using System;
using System.Text;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DAO.Common;
using BrariVan.Core.DataAccess;

namespace BrariVan.Example.WorkOrders
{
    /// <summary>
    /// The Attachments page: the work order's attachments in a list view (click a header to sort), with add,
    /// open, rename (edit the name) and delete; each change goes to the file storage and the attachment table at once.
    /// </summary>
    public class AttachmentsPage : Panel
    {
        /// <summary>
        /// Passed with the work order id to every lookup and handler call, so the pair together
        /// picks out this work order's attachments.
        /// </summary>
        public const string AttachmentType = "WorkOrder";

        private readonly IAttachmentHandler _handler = new AttachmentHandler();
        /// <summary>
        /// Mirrors the rows of the list view; every add and delete changes both.
        /// </summary>
        private readonly AttachmentListViewItemCollection _items = new AttachmentListViewItemCollection();
        private readonly ListView _list = new ListView();
        private readonly int _workOrderId;
        /// <summary>
        /// -1 matches no column index, so the first click on any column sorts ascending.
        /// </summary>
        private int _sortColumn = -1;
        private SortOrder _sortOrder = SortOrder.Ascending;

        public AttachmentsPage(BrariVanDetailWindow window, int workOrderId)
        {
            _workOrderId = workOrderId;
            _list.View = View.Details;
            _list.FullRowSelect = true;
            _list.LabelEdit = true;
            _list.Dock = DockStyle.Fill;
            foreach (string caption in new[] { "Name", "Size", "Modified", "Modified by", "Created", "Created by" })
            {
                _list.Columns.Add(caption, caption == "Name" ? 200 : 130);
            }
            _list.ColumnClick += OnColumnClick;
            _list.AfterLabelEdit += OnAfterLabelEdit;
            _list.DoubleClick += (s, e) => Open();

            ToolStrip tools = new ToolStrip();
            tools.Items.Add("Add...", null, (s, e) => Add());
            tools.Items.Add("Open", null, (s, e) => Open());
            tools.Items.Add("Rename", null, (s, e) => { if (Selected != null) Selected.BeginEdit(); });
            tools.Items.Add("Delete", null, (s, e) => Delete());
            Controls.Add(_list);
            Controls.Add(tools);

            // The session is closed in finally even if the lookup throws. The list view is then
            // filled once, with all loaded items.
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                foreach (BaseAttachment attachment in AttachmentDAO.Instance().FindByEntity(session, AttachmentType, workOrderId))
                {
                    _items.Add(new AttachmentListViewItem(attachment, -1));
                }
            }
            finally
            {
                session.Close();
            }
            _list.Items.AddRange(_items.ToArray());
        }

        private AttachmentListViewItem Selected
        {
            // Only the first selected row is acted on; with nothing selected, Rename, Open and
            // Delete do nothing.
            get { return _list.SelectedItems.Count == 0 ? null : (AttachmentListViewItem)_list.SelectedItems[0]; }
        }

        private void Add()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                string name = System.IO.Path.GetFileName(dialog.FileName);
                // The file is stored before the record is written, so if the handler throws,
                // nothing is persisted and the list stays as it was.
                _handler.CreateAttachment(_workOrderId, AttachmentType, dialog.FileName, name);
                // The size comes from the local file, and the current user's full name is recorded
                // with it.
                BaseAttachment attachment = new BaseAttachment(_workOrderId, AttachmentType, name,
                    new System.IO.FileInfo(dialog.FileName).Length, TDE.Credentials.FullName);
                Persist(attachment);
                AttachmentListViewItem item = new AttachmentListViewItem(attachment, -1);
                _items.Add(item);
                _list.Items.Add(item);
            }
        }

        /// <summary>Shows the content read back from the file storage.</summary>
        private void Open()
        {
            AttachmentListViewItem item = Selected;
            if (item != null)
            {
                // The stored bytes are decoded as UTF-8 and shown in a dialog titled with the
                // file's name.
                byte[] content = _handler.GetAttachmentContent(_workOrderId, AttachmentType, item.CurrentFileName);
                TDE.ShowDialog(Encoding.UTF8.GetString(content), item.CurrentFileName, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        private void OnAfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // The list view passes a null label when the user cancels the edit. Null and empty
            // both keep the old name and skip the storage and the table.
            if (string.IsNullOrEmpty(e.Label))
            {
                e.CancelEdit = true;
                return;
            }
            AttachmentListViewItem item = (AttachmentListViewItem)_list.Items[e.Item];
            // The handler renames by the old OriginalFileName. Both names are then set to the new
            // label, so a later rename, open or delete finds the file.
            _handler.RenameAttachment(_workOrderId, AttachmentType, item.OriginalFileName, e.Label);
            item.CurrentFileName = e.Label;
            item.OriginalFileName = e.Label;
            item.LastModifiedDate = DateTime.Now;
            item.LastModifiedBy = TDE.Credentials.FullName;
            // The edited item's BaseAttachment is saved with its new name and modification stamp.
            Persist(item.BaseAttachment);
        }

        private void Delete()
        {
            AttachmentListViewItem item = Selected;
            if (item == null)
            {
                return;
            }
            // The stored file goes first, then the table row, then the item from both collections;
            // if one step throws, the later ones do not run.
            _handler.DeleteAttachment(_workOrderId, AttachmentType, item.CurrentFileName);
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                AttachmentDAO.Instance().Delete(session, item.BaseAttachment);
            }
            finally
            {
                session.Close();
            }
            _items.Remove(item);
            _list.Items.Remove(item);
        }

        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            // A click on the column already sorted ascending flips it to descending; any other
            // click gives ascending. Example: column 1 gives ascending, again gives descending,
            // again gives ascending; then column 2 gives ascending.
            _sortOrder = e.Column == _sortColumn && _sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            _sortColumn = e.Column;
            // Assigning the comparer makes the ListView sort its items at once.
            _list.ListViewItemSorter = new AttachmentListViewItemComparer(e.Column, _sortOrder);
        }

        /// <summary>
        /// Each save opens its own session and closes it in finally, whatever Persist throws.
        /// </summary>
        private static void Persist(BaseAttachment attachment)
        {
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                attachment.Persist(session);
            }
            finally
            {
                session.Close();
            }
        }
    }
}
