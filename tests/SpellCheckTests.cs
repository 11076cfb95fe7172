/*
 * Checks the spell checker from two sides: with no licence no checker is active, and setting text
 * in each of the three as-you-type box kinds marks the BrariVanForm that holds it as dirty.
 */
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using Xunit;

namespace BrariVan.Tests
{
    public class SpellCheckTests
    {
        [Fact]
        public void WithoutALicenceTheSpellCheckerStaysInactive()
        {
            Assert.NotNull(Start.Window);
            Assert.NotNull(TDE.Session.ClientCredentials);

            Assert.False(SpellChecker.IsLicensed);
            Assert.Null(SpellChecker.Active);
        }

        [Fact]
        public void EditingAnAsYouTypeBoxMarksItsFormDirty()
        {
            foreach (TextBoxBase box in new TextBoxBase[] { new BrariVanAYTTextBox(), new BrariVanAYTMemo(), new BrariVanAYTRichTextBox() })
            {
                using (BrariVanForm form = new BrariVanForm())
                {
                    form.Controls.Add(box);
                    box.Text = "edited";
                    // The type name is the assertion's message, so a failure says which of the
                    // three boxes broke.
                    Assert.True(form.IsDirty, box.GetType().Name);
                }
            }
        }
    }
}
