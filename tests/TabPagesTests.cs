/*
 * Checks that hiding, moving and selecting pages on a work order window, and minimizing its
 * secondary pages, are kept for the next work order window opened.
 */
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Example.WorkOrders;
using Xunit;

namespace BrariVan.Tests
{
    public class TabPagesTests
    {
        private static string[] Shown(BrariVanTabControl tabs)
        {
            // Gives page names in the order the inner TabControl shows them; a hidden page is
            // absent from the list.
            return tabs.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(p => p.Name).ToArray();
        }

        [Fact]
        public void TheArrangementOfTheWorkOrderPagesIsKeptForTheNextWindow()
        {
            Assert.NotNull(Start.Window);
            WorkOrderWindow created = WorkOrderList.OpenNew(); // only the General page: not the saved ones' arrangement
            created.TitleBox.Text = "Arranged";
            created.DescriptionBox.Text = "Pages come once saved.";
            Assert.True(created.Save());
            created.Close();

            WorkOrderWindow window = WorkOrderList.Open(8); // assigned to no one: closing must not ask to save
            BrariVanTabControl main = window.Pages.MainTabControl;
            // Hides Notes through the tab menu, moves History to the front and selects Users.
            main.GetTabMenu().Items["Notes"].PerformClick();
            main.MovePage(0, main.GetPage("History"));
            main.SelectedTabPage = main.GetPage("Users");
            window.Pages.ClickMinimizeMaximizeButton();
            window.Close();
            BrariVanSettingsProvider.PersistSettings();

            // A different work order from the one arranged, so the arrangement is shown to carry
            // over between records.
            window = WorkOrderList.Open(9);
            main = window.Pages.MainTabControl;
            Assert.Equal(new[] { "History", "General", "Text", "Lookups", "Attachments", "Users" }, Shown(main));
            Assert.Equal("Users", main.SelectedTabPage.Name);
            Assert.False(window.Pages.SecondaryTabControl.Controls.OfType<BrariVanXtraTabControl>().Single().Visible);
            // Back as the other tests find it.
            main.SetDisplayState("Notes", true);
            main.SelectedTabPage = main.GetPage("General");
            // A second click undoes the minimize done above.
            window.Pages.ClickMinimizeMaximizeButton();
            window.Close();
        }
    }
}
