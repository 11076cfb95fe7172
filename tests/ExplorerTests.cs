/*
 * Checks the main window's explorer. The tests cover three points: the explorer is the active one,
 * a command run by name or by a key press writes its status text, and disabling a command greys
 * both its menu item and its navigation bar link. The key test clears the status text first, so
 * the text it reads can only come from the key.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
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
        public void ARegisteredShortcutKeyRunsItsCommand()
        {
            var window = Start.Window;
            var status = window.Controls.OfType<StatusStrip>().Single().Items[0];
            status.Text = "";

            // Builds a WM_KEYDOWN message for F1 by hand. PreProcessMessage returning true means
            // the window handled it before normal key dispatch.
            Message keyDown = Message.Create(window.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)Keys.F1, IntPtr.Zero);
            Assert.True(window.PreProcessMessage(ref keyDown));

            Assert.Equal("Help topic 1", status.Text);
        }

        [Fact]
        public void ADisabledCommandGreysItsMenuItemAndItsNavigationBarLink()
        {
            var window = Start.Window;
            var item = (ToolStripMenuItem)window.MenuStrip.Items.Cast<ToolStripMenuItem>().Single(i => i.Name == "Jobs").DropDownItems["Jobs.Edit schedule"];
            var navigationBar = window.ToolStripContainer.ContentPanel.Controls.OfType<BrariVanNavigationBar>().Single();
            // The link is looked up again on each call, so the checks after disabling read
            // whatever link the bar holds at that moment.
            Func<LinkLabel> link = () => navigationBar.Controls.OfType<LinkLabel>().Single(l => l.Text == "Edit schedule");
            Assert.True(item.Enabled);
            Assert.True(link().Enabled);

            window.Explorer.ExplorerCommands["Edit schedule"].Enabled = false;
            Assert.False(item.Enabled);
            Assert.False(link().Enabled);
            // Restores the command, so later use of Start.Window finds it enabled.
            window.Explorer.ExplorerCommands["Edit schedule"].Enabled = true;
        }
    }
}
