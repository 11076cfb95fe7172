/*
 * Shows a work order's change log and, each time the detail window saves, writes one dbchangelog
 * row for every column that changed. The constructor reads the row once through Reload and keeps
 * it in _row as the baseline. The Saved handler runs LogChanges, which reads the row again,
 * compares it column by column with _row and inserts a log row for each difference. It then calls
 * Reload, which refreshes both the baseline and the log's data source, so the next save is
 * compared against this saved state.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DAO;
using BrariVan.Core.DataAccess;

namespace BrariVan.Example.WorkOrders
{
    /// <summary>
    /// The History page: the work order's change log in an AutoLogControl. When the window has saved, the
    /// columns that differ from the row as last read are logged (dbchangelog); the description's changes are
    /// logged but hidden; a category change links to the category.
    /// </summary>
    public class HistoryPage : Panel
    {
        /// <summary>
        /// The join adds categoryname so that a categoryid change can also log the category names;
        /// LogChanges skips categoryname as a column of its own.
        /// </summary>
        private const string SelectSql = "SELECT w.*, c.name AS categoryname FROM workorder w " +
            "LEFT JOIN workordernotecategory c ON c.workordernotecategoryid = w.categoryid WHERE w.workorderid = @p0";
        private const string InsertSql = "INSERT INTO dbchangelog (createdtime, principalname, insertupdatedeletecode, tablename, " +
            "columnname, pktablename, pkvalue, datatype, intvalueold, intvaluenew, stringvalueold, stringvaluenew, textvalueold, " +
            "textvaluenew, datevalueold, datevaluenew) VALUES (@p0, @p1, 'Update', 'workorder', @p2, 'workorder', @p3, @p4, " +
            "@p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)";

        private readonly AutoLogControl _log = new AutoLogControl();
        private readonly int _workOrderId;
        /// <summary>
        /// The row as last read, which is the baseline for the next LogChanges; each Reload
        /// replaces it.
        /// </summary>
        private DataRow _row;

        public HistoryPage(BrariVanDetailWindow window, int workOrderId)
        {
            _workOrderId = workOrderId;
            _log.Dock = DockStyle.Fill;
            _log.HiddenFields.Add("WORKORDER.DESCRIPTION");
            _log.AddConfigurationItem("WORKORDER.CATEGORYID", AutoLogPresentationMode.Inline | AutoLogPresentationMode.Hyperlink);
            _log.HyperLinkClicked += OnHyperLinkClicked;
            Controls.Add(_log);
            // Reading here gives _row its first baseline before any Saved event can run
            // LogChanges.
            Reload();
            window.Saved += (s, e) => LogChanges();
        }

        private void Reload()
        {
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                // Rows[0] assumes the work order exists; an empty result throws here.
                _row = session.ExecuteQuery(SelectSql, _workOrderId).Rows[0];
                _log.DataSource = AutoLogEntryDAO.Instance().FindByEntity(session, "workorder", _workOrderId);
            }
            finally
            {
                session.Close();
            }
        }

        /// <summary>Logs each column of the work order that differs from the row as last read.</summary>
        private void LogChanges()
        {
            // The baseline is taken before the re-read, so old and row hold the state before and
            // after the save.
            DataRow old = _row;
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                DataRow row = session.ExecuteQuery(SelectSql, _workOrderId).Rows[0];
                // One timestamp is shared by every entry of this save, so they group together in
                // the log.
                DateTime now = DateTime.Now;
                foreach (DataColumn column in row.Table.Columns)
                {
                    string name = column.ColumnName;
                    object o = old[name], n = row[name];
                    // Equals treats two DBNull values as equal, so a column that stays NULL is not
                    // logged.
                    if (name == "categoryname" || Equals(o, n))
                    {
                        continue;
                    }
                    // Slots come in old/new pairs: 0-1 int, 2-3 string, 4-5 text, 6-7 date; unused
                    // slots stay null.
                    object[] v = new object[8];
                    string type;
                    if (name == "duedate")
                    {
                        type = "DateTime";
                        v[6] = o;
                        v[7] = n;
                    }
                    else if (name == "description")
                    {
                        type = "Text";
                        v[4] = o;
                        v[5] = n;
                    }
                    else if (o is int || n is int)
                    {
                        type = "Int";
                        v[0] = o;
                        v[1] = n;
                        if (name == "categoryid")
                        {
                            // The category names go in the string slots next to the ids, e.g.
                            // categoryid 4 → 7 logs 4, 7 and both names.
                            v[2] = old["categoryname"];
                            v[3] = row["categoryname"];
                        }
                    }
                    else
                    {
                        type = "String";
                        // Convert.ToString turns a NULL side into an empty string.
                        v[2] = Convert.ToString(o);
                        v[3] = Convert.ToString(n);
                    }
                    session.ExecuteNonQuery(InsertSql, now, TDE.Credentials.FullName, name, _workOrderId, type,
                        v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7]);
                }
            }
            finally
            {
                session.Close();
            }
            // Reload runs after the session is closed, giving a new baseline and the new entries
            // in the log.
            Reload();
        }

        /// <summary>Opens the category the work order was set to (the link's id), as the Lookups page does.</summary>
        private void OnHyperLinkClicked(object sender, AutoLogHyperLinkEventArgs e)
        {
            OpenCategoryCommand command = new OpenCategoryCommand(TDE.ActiveExplorer.Module);
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                // Every category is loaded and the one whose Id equals the entry's id is picked;
                // with no match InfoObject is null.
                command.InfoObject = LookupDAO<WorkOrderNoteCategory>.Instance().GetAll(session).FirstOrDefault(c => c.Id == e.EntryId);
            }
            finally
            {
                session.Close();
            }
            command.Execute(this);
        }
    }
}
