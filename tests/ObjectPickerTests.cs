/*
 * Calls IDsObjectPickerDialog.SelectUser with a timer that answers the picker form from inside its
 * modal loop. With a name, the call returns true and hands back that name. On cancel, it returns
 * false and an empty string.
 */
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using Xunit;

namespace BrariVan.Tests
{
    public class ObjectPickerTests
    {
        [Fact]
        public void SelectUserGivesTheChosenUserAsDomainBackslashUserAndNothingOnCancel()
        {
            string userName;
            Assert.True(SelectUser(@"CONTOSO\jdoe", out userName));
            Assert.Equal(@"CONTOSO\jdoe", userName);

            Assert.False(SelectUser(null, out userName));
            Assert.Equal("", userName);
        }

        /// <summary>Runs SelectUser, answering the picker with the name, or cancelling it when null.</summary>
        private static bool SelectUser(string answer, out string userName)
        {
            // SelectUser blocks until the picker closes, so the answer has to come from a Tick.
            // The Tick runs in the picker's message loop on this thread.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Ticks can fire before the picker is open, so each one waits until a form
                    // with that title exists. It then stops the timer, so the answer is given only
                    // once.
                    Form picker = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Select User");
                    if (picker == null)
                        return;
                    timer.Stop();
                    if (answer == null)
                    {
                        picker.CancelButton.PerformClick();
                        return;
                    }
                    picker.Controls["userName"].Text = answer;
                    picker.AcceptButton.PerformClick();
                };
                timer.Start();
                return IDsObjectPickerDialog.SelectUser(out userName);
            }
        }
    }
}
