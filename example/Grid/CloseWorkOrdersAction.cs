using System;
using System.Collections.Generic;
using System.Linq;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.DataAccess;
using DevExpress.XtraGrid.Views.Base;

namespace BrariVan.Example.Grid
{
    /// <summary>
    /// Closes the work orders selected in a grid (columns workorderid, title and status) and shows the outcome
    /// of each. A work order that is already closed or on hold is not closed.
    /// </summary>
    public static class CloseWorkOrdersAction
    {
        public const string Description = "Close selected work orders";

        public static void Run(BrariVanGridControl grid)
        {
            var view = (ColumnView)grid.MainView;
            int[] handles = view.GetSelectedRows();
            // The rows by their place in the data source: a closed row may move or leave a sorted or filtered view.
            int[] rows = handles.Select(h => view.GetDataSourceRowIndex(h)).ToArray();
            List<OutcomeSummary> outcomes = Close(handles.Select(h => Convert.ToInt32(view.GetRowCellValue(h, "workorderid"))));
            for (int i = 0; i < rows.Length; i++)
            {
                if (outcomes[i].Outcome == Outcome.Succeeded)
                {
                    view.SetRowCellValue(view.GetRowHandle(rows[i]), view.Columns["status"], "Closed");
                }
            }
            using (var dialog = new ActionOutcomeDialog(Description, outcomes, "CloseWorkOrdersOutcome", "workorder"))
            {
                dialog.ShowDialog(grid.FindForm());
            }
        }

        /// <summary>Closes the work orders that the rule allows; one outcome per id, in order.</summary>
        public static List<OutcomeSummary> Close(IEnumerable<int> workOrderIds)
        {
            var outcomes = new List<OutcomeSummary>();
            using (DBSession session = DBSession.OpenNew(TDE.Credentials))
            {
                foreach (int id in workOrderIds)
                {
                    BrariVanDataTable row = session.ExecuteQuery("SELECT title, status FROM workorder WHERE workorderid = @p0", id);
                    string title = (string)row.Rows[0]["title"];
                    string status = (string)row.Rows[0]["status"];
                    if (status == "Closed" || status == "On hold")
                    {
                        outcomes.Add(new OutcomeSummary(title, Outcome.Failed, Reason.Error, "The work order is " + status.ToLowerInvariant() + "."));
                        continue;
                    }
                    session.ExecuteNonQuery("UPDATE workorder SET status = 'Closed' WHERE workorderid = @p0", id);
                    outcomes.Add(new OutcomeSummary(title, Outcome.Succeeded, Reason.None, string.Empty));
                }
            }
            return outcomes;
        }
    }
}
