/*
 * Opens the category list and a SingleFieldEditDialog for a new WorkOrderNoteCategory. The dialog
 * is wired to LookupDAO for its duplicate check and its save, and to the list's Notify. The test
 * types a name the list already has and checks the validation error. It then saves a new name and
 * checks both the list's selection and the database.
 */
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DAO;
using BrariVan.Core.DataAccess;
using BrariVan.Example;
using Xunit;

namespace BrariVan.Tests
{
    public class LookupDialogTests
    {
        [Fact]
        public void TheDialogRefusesADuplicateNameAndSavesANewOne()
        {
            var list = ExampleExplorer.OpenCategories(Start.Window);
            var dialog = new SingleFieldEditDialog<WorkOrderNoteCategory>(new WorkOrderNoteCategory(), EditableObjectChangeType.Create,
                ExampleExplorer.CategoryDialogLabels,
                (s, n) => LookupDAO<WorkOrderNoteCategory>.Instance().FindByName(s, n),
                (s, c) => LookupDAO<WorkOrderNoteCategory>.Instance().Save(s, c), list.Notify, 1);
            dialog.Show();
            Assert.Equal("Category", dialog.Text);
            Assert.Equal("Enter the name of the category.", dialog.Controls.Find("workOrderNoteDescriptionLabel", true).Single().Text);
            var name = dialog.Controls.Find("descriptionTextBox", true).OfType<BrariVanLabeledTextBox>().Single();

            name.Text = "network";
            Assert.False(dialog.ValidateChildren());
            Assert.Equal("This name is already in the list.", dialog.ErrorProvider.GetError(name.Control));

            name.Text = "Scanners";
            // After the save the dialog is disposed, and the list has selected the new name; the
            // list learns of it through the Notify delegate passed in above.
            dialog.SaveAndClose();

            Assert.True(dialog.IsDisposed);
            Assert.Equal("Scanners", list.List.SelectedItem.ToString());
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                // The name is looked up in lower case and still found once, so FindByName matches
                // it whatever the case.
                Assert.Single(LookupDAO<WorkOrderNoteCategory>.Instance().FindByName(session, "scanners"));
            }
            list.Close();
        }
    }
}
