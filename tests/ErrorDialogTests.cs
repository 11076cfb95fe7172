/*
 * Makes a button's Paint handler throw once and pumps messages until a form titled BrariVan
 * appears. A timer closes that form, and the test then checks that the main window is still alive.
 * The timer and the pump loop run on the same thread, so the dialog can only be found and closed
 * from a Tick during DoEvents.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BrariVan.Tests
{
    public class ErrorDialogTests
    {
        [Fact]
        public void AnErrorInAControlsEventHandlerIsShownInTheErrorDialogAndTheProgramGoesOn()
        {
            var window = Start.Window;
            window.Show();
            var button = new Button();
            bool thrown = false;
            // The flag makes only the first paint throw, so any repaints after the dialog closes
            // run normally.
            button.Paint += (s, e) => { if (!thrown) { thrown = true; throw new InvalidOperationException("Broken handler"); } };
            window.Controls.Add(button);
            string shown = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "BrariVan");
                    if (dialog == null)
                        return;
                    timer.Stop();
                    shown = dialog.Text;
                    dialog.Close();
                };
                timer.Start();
                button.Invalidate();
                // Gives up after 100 rounds of about 20 ms, roughly two seconds, if no dialog
                // shows. In that case shown stays null and the first assertion fails.
                for (int i = 0; i < 100 && shown == null; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            window.Controls.Remove(button);

            Assert.Equal("BrariVan", shown);
            Assert.False(window.IsDisposed);
        }
    }
}
