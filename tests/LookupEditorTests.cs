using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;
using BrariVan.Example.WorkOrders;
using DevExpress.Xpo;
using Xunit;

namespace BrariVan.Tests
{
    public class LookupEditorTests
    {
        [Fact]
        public void AValueAddedOnTheFlyIsInTheComboBoxsListAndPicked()
        {
            Assert.NotNull(Start.Window);
            using (var form = new BrariVanWindow())
            {
                var page = new WorkOrderLookupsPage(1);
                form.Controls.Add(page);
                form.Show();
                page.CategoryCombo.ComboBox.Text = "Monitors";

                ((Button)page.CategoryCombo.Controls.Find("addOnTheFlyButton", true).Single()).PerformClick();

                var added = Assert.IsType<WorkOrderNoteCategory>(page.CategoryCombo.SelectedItem);
                Assert.Equal("Monitors", added.Name);
                Assert.True(added.Id > 0);
                Assert.Contains(added, page.CategoryCombo.Items.Cast<object>());

                // add-on-the-fly taken away again: its button goes, and a click on it creates nothing
                page.CategoryLookUp.CreateEntityCommand = null;
                var lookUpButton = (Button)page.CategoryLookUp.Controls.Find("addOnTheFlyButton", true).Single();
                Assert.False(lookUpButton.Visible);
                lookUpButton.PerformClick();
                page.CategoryCombo.CreateEntityCommand = null;
                Assert.False(page.CategoryCombo.Controls.Find("addOnTheFlyButton", true).Single().Visible);
            }
        }

        [Fact]
        public void TheGridLookupsSortedListOpensOnTheAssigneesOwnRow()
        {
            Assert.NotNull(Start.Window);
            using (var form = new BrariVanWindow())
            {
                var page = new WorkOrderLookupsPage(4); // assigned to Plain User, the last technician by name
                form.Controls.Add(page);
                form.Show();
                var edit = page.AssignedTo.LookUpEdit;

                edit.ShowPopup();

                var view = edit.Properties.View;
                Assert.Equal("Plain User", view.GetRowCellValue(view.FocusedRowHandle, "FullName"));
                edit.ClosePopup();
            }
        }

        [Fact]
        public void TypingIntoTheGridLookupGoesOnWhileItsListIsOpenAndPicksTheRowItFiltersTo()
        {
            Assert.NotNull(Start.Window);
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            int id;
            using (session.Connect())
            {
                id = session.ExecuteInsert("INSERT INTO technician (username, fullname) VALUES (@p0, @p1)", "kbrown", "Kate Brown");
            }
            XpoDefault.Session.DropCache(); // the lists read the technicians again
            try
            {
                using (var form = new BrariVanWindow())
                {
                    var page = new WorkOrderLookupsPage(3); // assigned to Administrator, whom "K" filters out
                    form.Controls.Add(page);
                    form.Show();
                    var edit = page.AssignedTo.LookUpEdit;
                    var view = edit.Properties.View;
                    edit.Focus();

                    edit.SelectedText = "K"; // typed into the closed editor: Kate Brown and Kim Jones match
                    Assert.Equal("Kate Brown", view.GetRowCellValue(view.FocusedRowHandle, "FullName"));
                    edit.SelectedText = "i";
                    Assert.True(edit.Focused);
                    Assert.Equal("Ki", edit.Text);
                    edit.ClosePopup();

                    Assert.Equal("Kim Jones", ((Technician)page.AssignedTo.SelectedItem).FullName);
                }
            }
            finally
            {
                using (session.Connect())
                {
                    session.ExecuteNonQuery("DELETE FROM technician WHERE technicianid = @p0", id);
                }
                XpoDefault.Session.DropCache();
            }
        }
    }
}
