using System;
using System.Data;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.DataAccess;

namespace BrariVan.Example.Grid
{
    /// <summary>
    /// A plain window with a grid of the work orders and one button that runs an action on the grid
    /// (to try the grid's actions until the browse window has them).
    /// </summary>
    public static class TryGridForm
    {
        public static Form Show(string buttonText, Action<BrariVanGridControl> action)
        {
            var form = new Form();
            form.Text = buttonText;
            form.Size = new System.Drawing.Size(900, 600);
            var grid = new BrariVanGridControl();
            grid.Dock = DockStyle.Fill;
            grid.DataSource = Load();
            ((BrariVanGridView)grid.MainView).OptionsSelection.MultiSelect = true;
            var button = new Button();
            button.Text = buttonText;
            button.AutoSize = true;
            button.Dock = DockStyle.Top;
            button.Click += (s, e) => action(grid);
            form.Controls.Add(grid);
            form.Controls.Add(button);
            form.Show();
            return form;
        }

        /// <summary>The work order rows.</summary>
        public static DataTable Load()
        {
            return DataAccessFactory.GetInstance().ExecuteSQLQueryAsDataSet(TDE.Credentials,
                "SELECT workorderid, title, status, priority, duedate, assignedto FROM workorder", "workorder", false).Tables[0];
        }
    }
}
