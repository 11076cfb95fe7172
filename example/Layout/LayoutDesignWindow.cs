using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;

namespace BrariVan.Example.Layout
{
    /// <summary>
    /// The forms designer's stand-in: a design surface holding a user control whose TableLayoutPanel has
    /// labels and fields placed out of order, and a TableLayoutOrganizer; "Format" runs the organizer's
    /// smart tag action.
    /// </summary>
    public class LayoutDesignWindow : Form
    {
        private readonly DesignSurface _surface = new DesignSurface(typeof(UserControl));
        private readonly IDesignerHost _host;

        public LayoutDesignWindow()
        {
            Text = "Design a user control";
            Size = new Size(600, 400);
            _host = (IDesignerHost)_surface.GetService(typeof(IDesignerHost));
            Table = (TableLayoutPanel)_host.CreateComponent(typeof(TableLayoutPanel), "tableLayoutPanel");
            Table.Dock = DockStyle.Fill;
            Table.ColumnCount = 2;
            Table.RowCount = 3;
            // Out of order: the rows' fields first, the last row at the top, tab indexes backwards.
            Add("descriptionTextBox", typeof(TextBox), 1, 2, 0);
            Add("titleTextBox", typeof(TextBox), 1, 0, 1);
            Add("descriptionLabel", typeof(Label), 0, 2, 2).Text = "Description:";
            Add("titleLabel", typeof(Label), 0, 0, 3).Text = "Title:";
            Add("dueLabel", typeof(Label), 0, 1, 4).Text = "Due:";
            Add("dueTextBox", typeof(TextBox), 1, 1, 5);
            ((UserControl)_host.RootComponent).Controls.Add(Table);
            Organizer = (TableLayoutOrganizer)_host.CreateComponent(typeof(TableLayoutOrganizer), "tableLayoutOrganizer");

            Control view = (Control)_surface.View;
            view.Dock = DockStyle.Fill;
            Button format = new Button { Text = "Format the TableLayout User Control (smart tag)", Dock = DockStyle.Bottom };
            format.Click += (s, e) => RunSmartTag();
            Controls.Add(view);
            Controls.Add(format);
        }

        public TableLayoutPanel Table { get; private set; }

        public TableLayoutOrganizer Organizer { get; private set; }

        /// <summary>Runs the smart tag's "Format" item of the organizer's designer, as the designer's smart tag panel does.</summary>
        public void RunSmartTag()
        {
            IDesigner designer = _host.GetDesigner(Organizer);
            foreach (DesignerActionList list in ((ComponentDesigner)designer).ActionLists)
            {
                foreach (DesignerActionItem item in list.GetSortedActionItems())
                {
                    DesignerActionMethodItem method = item as DesignerActionMethodItem;
                    if (method != null && method.MemberName == "FormatTableLayoutUserControl")
                    {
                        // What DesignerActionMethodItem.Invoke does (Mono's throws NotImplementedException).
                        list.GetType().GetMethod(method.MemberName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                            .Invoke(list, null);
                    }
                }
            }
        }

        private Control Add(string name, System.Type type, int column, int row, int tabIndex)
        {
            Control control = (Control)_host.CreateComponent(type, name);
            control.TabIndex = tabIndex;
            Table.Controls.Add(control, column, row);
            return control;
        }
    }
}
