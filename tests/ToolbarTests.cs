using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Example.Toolbars;
using Xunit;

namespace BrariVan.Tests
{
    public class ToolbarTests
    {
        private static string[] Names(ToolStrip strip)
        {
            return strip.Items.Cast<ToolStripItem>().Select(i => i.Name).ToArray();
        }

        [Fact]
        public void ASavedArrangementIsTheOneAToolbarReloadsAndTheUnlicensedItemStaysOff()
        {
            var window = Start.Window;
            ToolStrip main = window.ToolStripContainer.TopToolStripPanel.Controls.OfType<BrariVanToolStrip>().Single();
            Assert.DoesNotContain("spellingButton", Names(main));

            BrariVanToolStrip strip = new MainToolbarPanel(window.Explorer).ToolStrip;
            ToolStripItem workOrder = strip.Items["workOrderButton"];
            strip.Items.Remove(strip.Items["scheduleButton"]);
            strip.Items.Insert(0, workOrder);
            strip.SaveComponentSettings();

            BrariVanToolStrip reloaded = new MainToolbarPanel(window.Explorer).ToolStrip;
            Assert.Equal(new[] { "workOrderButton", "separator", "spellingButton" }, Names(reloaded));
        }
    }
}
