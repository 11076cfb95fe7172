using System.Linq;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Example.Grid;
using Xunit;

namespace BrariVan.Tests
{
    public class GridViewTests
    {
        [Fact]
        public void ASavedViewIsLoadedFromTheDatabaseAndSwitchedTo()
        {
            Assert.NotNull(Start.Window);
            using (var form = new WorkOrderGridForm(null))
            {
                var manager = form.BrariVanGrid.ViewManager;
                Assert.True(manager.DoSaveViewAs(manager.ActiveView, "My orders", ViewType.Local, false));
            }
            using (var form = new WorkOrderGridForm(null))
            {
                var manager = form.BrariVanGrid.ViewManager;
                IManagedView closed = manager.Views.Cast<IManagedView>().Single(v => v.ViewCaption == "My orders");

                manager.ActiveView = closed;

                Assert.Same(closed, form.Grid.MainView);
                Assert.Equal("My orders", form.ViewComboBox.Text);
            }
        }
    }
}
