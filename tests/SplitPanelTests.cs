/*
 * Checks that the split panel's minimized state, set on one WorkOrderGridForm, is written out and
 * comes back on the next one.
 */
using System.Linq;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Example.Grid;
using Xunit;

namespace BrariVan.Tests
{
    public class SplitPanelTests
    {
        private static BrariVanSplitPanel Panel(WorkOrderGridForm form)
        {
            // Single throws unless the form holds exactly one split panel among its direct
            // children.
            return form.Controls.OfType<BrariVanSplitPanel>().Single();
        }

        [Fact]
        public void TheDrawersCollapsedStateIsKeptForTheNextWindow()
        {
            Assert.NotNull(Start.Window);
            // Both values are tried, so a default that happens to match cannot pass alone.
            foreach (bool minimized in new[] { true, false })
            {
                var form = new WorkOrderGridForm(null);
                form.Show();
                Panel(form).IsMinimized = minimized;
                form.Close();
                BrariVanSettingsProvider.PersistSettings();

                using (var next = new WorkOrderGridForm(null))
                {
                    next.Show();
                    Assert.Equal(minimized, Panel(next).IsMinimized);
                }
            }
        }
    }
}
