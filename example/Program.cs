using System;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;

namespace BrariVan.Example
{
    /// <summary>
    /// The start: opens the library's main window.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(CreateMainWindow());
        }

        public static Form CreateMainWindow()
        {
            Form window = new Form();
            window.Text = "BrariVan";
            window.Size = new System.Drawing.Size(800, 600);
            BrariVanListView list = new BrariVanListView();
            list.Dock = DockStyle.Fill;
            window.Controls.Add(list);
            return window;
        }
    }
}
