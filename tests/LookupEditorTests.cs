using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Example.WorkOrders;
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
            using (var form = new BrariVanWindow())
            {
                var page = new WorkOrderLookupsPage(2);
                form.Controls.Add(page);
                form.Show();
                var edit = page.AssignedTo.LookUpEdit;
                edit.Focus();

                edit.SelectedText = "K";
                edit.SelectedText = "i";
                Assert.True(edit.Focused);
                Assert.Equal("Ki", edit.Text);
                edit.ClosePopup();

                Assert.Equal("Kim Jones", ((Technician)page.AssignedTo.SelectedItem).FullName);
            }
        }
    }
}
