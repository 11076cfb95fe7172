/*
 * Checks the main toolbar's saved arrangement and its custom commands: a rearranged strip is saved
 * and a new panel reloads it, and a custom button kept in the settings runs an external program
 * with the active work order's id put into its arguments.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Example.Toolbars;
using BrariVan.Example.WorkOrders;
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
            // The strip shown in the main window leaves the spelling item out.
            Assert.DoesNotContain("spellingButton", Names(main));

            BrariVanToolStrip strip = new MainToolbarPanel(window.Explorer).ToolStrip;
            ToolStripItem workOrder = strip.Items["workOrderButton"];
            strip.Items.Remove(strip.Items["scheduleButton"]);
            // The schedule button is dropped and the work order button moved to the front before
            // the arrangement is saved.
            strip.Items.Insert(0, workOrder);
            strip.SaveComponentSettings();

            BrariVanToolStrip reloaded = new MainToolbarPanel(window.Explorer).ToolStrip;
            Assert.Equal(new[] { "workOrderButton", "openButton", "separator", "spellingButton" }, Names(reloaded));
        }

        private static BrariVanToolStrip CustomStrip()
        {
            // Each call builds a strip with the same name and settings key, so the strip made for
            // clicking sees the command the first one saved.
            var strip = new BrariVanToolStrip { Name = "customStrip", SettingsKey = "CustomButtons" };
            strip.EndInit();
            return strip;
        }

        [Fact]
        public void AKeptCustomButtonRunsItsProgramWithTheActiveWorkOrdersIdInItsParameters()
        {
            Assert.NotNull(Start.Window);
            string file = Path.Combine(Path.GetTempPath(), "toolbar-" + Guid.NewGuid().ToString("N"));
            var command = new CustomToolStripCommand { CommandName = "Touch", CommandPath = "/usr/bin/touch",
                Parameters = file + "-{WorkOrderId}" };
            BrariVanToolStrip strip = CustomStrip();
            strip.ToolStripSettings.CustomItems = new CustomToolStripCommandCollection { command };
            strip.ToolStripSettings.Save();

            WorkOrderWindow window = WorkOrderList.Open(42);
            TDE.ActiveEditor = window; // as the start does when the window is activated (no Activated without a window manager)
            try
            {
                CustomStrip().Items["Touch"].PerformClick();
                // The program runs outside the test, so the file is polled for up to 50 × 100 ms,
                // about five seconds.
                for (int i = 0; i < 50 && !File.Exists(file + "-42"); i++) Thread.Sleep(100);
                Assert.True(File.Exists(file + "-42"));
            }
            finally
            {
                window.Close();
                File.Delete(file + "-42");
            }
            // Closing the window leaves no active editor behind.
            Assert.Null(TDE.ActiveEditor);
        }
    }
}
