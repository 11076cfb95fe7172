/*
 * Checks that a WaitDialog shows its text while its action runs, and is closed and gone from the
 * open forms once the constructor returns.
 */
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms.Dialogs;
using Xunit;

namespace BrariVan.Tests
{
    public class WaitDialogTests
    {
        [Fact]
        public void WaitDialogShowsItsMessageWhileItsActionRunsAndClosesAtItsEnd()
        {
            var window = Start.Window;
            string shownMessage = null;

            // The example's recount texts (metadata 33001, 33002).
            var dialog = new WaitDialog(window, () =>
            {
                // This runs inside the action, so exactly one visible wait dialog must be open at
                // that moment.
                var shown = System.Windows.Forms.Application.OpenForms.OfType<WaitDialog>().Single(f => f.Visible);
                shownMessage = shown.Controls["waitText"].Text;
            }, 33001, 33002);

            Assert.Equal("Counting the work orders...", shownMessage);
            Assert.False(dialog.Visible);
            Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<WaitDialog>());
        }
    }
}
