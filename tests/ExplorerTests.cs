using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using Xunit;

namespace BrariVan.Tests
{
    public class ExplorerTests
    {
        [Fact]
        public void TheStartLoadsTheModuleAndRunsARegisteredCommandByName()
        {
            var window = Start.Window;
            Assert.Same(window.Explorer, TDE.ActiveExplorer);

            window.Explorer.ExecuteCommand("Help");

            Assert.Equal("Help topic 1", window.Controls.OfType<StatusStrip>().Single().Items[0].Text);
        }

        [Fact]
        public void ADisabledCommandGreysItsMenuItem()
        {
            var window = Start.Window;
            var help = (ToolStripMenuItem)window.MenuStrip.Items.Cast<ToolStripMenuItem>().Single(i => i.Name == "Help").DropDownItems[0];
            Assert.True(help.Enabled);

            window.Explorer.ExplorerCommands["Help"].Enabled = false;
            Assert.False(help.Enabled);
            window.Explorer.ExplorerCommands["Help"].Enabled = true;
        }
    }
}
