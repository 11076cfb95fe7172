/*
 * Presses keys on a BrariVanForm subclass that counts calls to EditControlMetadata instead of
 * opening the editor. Ctrl+Shift+F2 opens it once. Ctrl+F4 must not open it. The key must also do
 * nothing once the test user's isadministrator flag is cleared in the database, and a finally
 * block sets that flag back.
 */
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Tests
{
    public class MetadataEditorTests
    {
        /// <summary>Counts the editor's openings instead of showing the modal dialog.</summary>
        private sealed class KeyForm : BrariVanForm
        {
            /// <summary>
            /// Number of times the editor would have opened.
            /// </summary>
            public int Edits;

            protected override void EditControlMetadata(IMetadataLinkable linkableControl)
            {
                Edits++;
            }

            public void Press(Keys keys)
            {
                // OnKeyDown is protected, so this wrapper lets the test raise it directly.
                OnKeyDown(new KeyEventArgs(keys));
            }
        }

        private static void SetAdministrator(bool isAdministrator)
        {
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                session.ExecuteNonQuery("UPDATE technician SET isadministrator = @p0 WHERE technicianid = @p1",
                    isAdministrator, TDE.Credentials.UserId);
            }
            finally
            {
                session.Close();
            }
        }

        [Fact]
        public void OnlyAnAdministratorInTheDatabaseOpensTheEditorByKey()
        {
            Assert.NotNull(Start.Window);
            using (var form = new KeyForm())
            {
                form.Press(Keys.Control | Keys.Shift | Keys.F2);
                Assert.Equal(1, form.Edits);
                form.Press(Keys.Control | Keys.F4); // closes a window, whose key code holds F2's bits
                Assert.Equal(1, form.Edits);
                SetAdministrator(false);
                try
                {
                    form.Press(Keys.Control | Keys.F2);
                }
                finally
                {
                    // Restores the flag even if the key handler throws, so later work still runs
                    // as administrator.
                    SetAdministrator(true);
                }
                Assert.Equal(1, form.Edits);
            }
        }
    }
}
