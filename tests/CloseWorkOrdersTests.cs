/*
 * Closes one work order of each of four statuses through CloseWorkOrdersAction and checks the
 * outcome of each order. It then shows those outcomes in ActionOutcomeDialog and reads the
 * dialog's grid. The ids come from a separate session, which is disposed before Close runs. A
 * second Close on the first two ids checks that orders closed by the first call now fail.
 */
using System.Linq;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.DataAccess;
using BrariVan.Example.Grid;
using Xunit;

namespace BrariVan.Tests
{
    public class CloseWorkOrdersTests
    {
        [Fact]
        public void ClosingOpenInProgressClosedAndOnHoldWorkOrdersGivesTwoSucceededAndTwoFailedForTheDialog()
        {
            // Start.Window is read before any session or form is opened, and the test stops here
            // if it is null.
            Assert.NotNull(Start.Window);
            string[] statuses = { "Open", "In progress", "Closed", "On hold" };
            int[] ids;
            using (DBSession session = DBSession.OpenNew(TDE.Credentials))
            {
                // Takes the lowest workorderid for each status, so ids[i] lines up with
                // statuses[i]. For example, ids[2] is a Closed order and ids[3] an On hold one.
                ids = statuses.Select(s => System.Convert.ToInt32(session.ExecuteScalar("SELECT MIN(workorderid) FROM workorder WHERE status = @p0", s))).ToArray();
            }

            var outcomes = CloseWorkOrdersAction.Close(ids);

            // Open and In progress close. Closed and On hold fail, each with Reason.Error.
            Assert.Equal(new[] { Outcome.Succeeded, Outcome.Succeeded, Outcome.Failed, Outcome.Failed }, outcomes.Select(o => o.Outcome).ToArray());
            Assert.Equal(new[] { Reason.None, Reason.None, Reason.Error, Reason.Error }, outcomes.Select(o => o.Reason).ToArray());
            Assert.Equal("The work order is on hold.", outcomes[3].Description);
            Assert.Equal(new[] { Outcome.Failed, Outcome.Failed }, CloseWorkOrdersAction.Close(ids.Take(2)).Select(o => o.Outcome).ToArray());
            using (var dialog = new ActionOutcomeDialog(CloseWorkOrdersAction.Description, outcomes, "CloseWorkOrdersOutcome", "workorder"))
            {
                var grid = dialog.Controls.Find("outcomeGrid", true).OfType<BrariVanGrid>().Single();
                Assert.Equal(4, grid.ActiveView.DataRowCount);
                // Row 2 holds the Closed order, so its entity name is built from ids[2].
                Assert.Equal("Work order " + ids[2], grid.ActiveView.GetRowCellValue(2, "EntityName"));
                Assert.Equal("Entity Name", grid.ActiveView.Columns["EntityName"].Caption);
            }
        }
    }
}
