using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using Keyoti.RapidSpell;

namespace BrariVan.Example.WorkOrders
{
    /// <summary>
    /// The "Text" page of a work order: its title and description in the as-you-type boxes (the
    /// form checks them on F7) and the Windows user it is assigned to, picked with the object picker. In a
    /// detail window they are written back when the window saves.
    /// </summary>
    public class NotesTextPage : BrariVanPanel
    {
        private readonly DataTable _workOrder = new DataTable();
        private readonly BrariVanAYTTextBox _textBox = new BrariVanAYTTextBox();
        private readonly BrariVanAYTMemo _memo = new BrariVanAYTMemo();
        private readonly BrariVanAYTRichTextBox _richTextBox = new BrariVanAYTRichTextBox();
        private readonly TextBox _assignedTo = new TextBox();

        public NotesTextPage(BrariVanForm form, int workOrderId)
            : base(form)
        {
            using (IDbCommand command = Command("SELECT title, description, assignedto FROM workorder WHERE workorderid = @id", workOrderId))
            {
                _workOrder.Load(command.ExecuteReader());
            }
            BrariVanButton pick = new BrariVanButton();
            pick.Text = "Pick user...";
            pick.Click += (s, e) =>
            {
                string userName;
                if (IDsObjectPickerDialog.SelectUser(out userName))
                    _assignedTo.Text = userName;
            };
            _textBox.SetBounds(110, 10, 400, 20);
            _memo.SetBounds(110, 40, 400, 80);
            _richTextBox.SetBounds(110, 130, 400, 80);
            _assignedTo.SetBounds(110, 220, 290, 20);
            pick.SetBounds(410, 218, 100, 24);
            Add("Title", _textBox, "title");
            Add("Description", _memo, "description");
            Add("As rich text", _richTextBox, "description");
            // Two views of the description: each shows what is typed in the other.
            _memo.TextChanged += (s, e) => { if (_richTextBox.Text != _memo.Text) _richTextBox.Text = _memo.Text; };
            _richTextBox.TextChanged += (s, e) => { if (_memo.Text != _richTextBox.Text) _memo.Text = _richTextBox.Text; };
            Add("Assigned to", _assignedTo, "assignedto");
            Controls.Add(pick);
            AutoScroll = true;

            BrariVanDetailWindow window = form as BrariVanDetailWindow;
            if (window != null)
                window.Saved += (s, e) => Save(workOrderId);
        }

        public override TextBoxBase[] ControlsToSpellCheck
        {
            get { return new TextBoxBase[] { _textBox, _memo, _richTextBox }; }
        }

        public override IAYTTextBox[] AsYouTypeControlsToSpellCheck
        {
            get { return new IAYTTextBox[] { _textBox, _memo, _richTextBox }; }
        }

        private void Add(string label, Control box, string column)
        {
            Controls.Add(new BrariVanLabel { Text = label, Location = new Point(10, box.Top + 3), AutoSize = true });
            box.DataBindings.Add("Text", _workOrder, column, false, DataSourceUpdateMode.OnPropertyChanged);
            Controls.Add(box);
        }

        /// <summary>Writes the columns changed on the page (the boxes' pending edit ends first; an empty box is no change to NULL).</summary>
        private void Save(int workOrderId)
        {
            BindingContext[_workOrder].EndCurrentEdit();
            DataRow row = _workOrder.Rows[0];
            foreach (DataColumn column in _workOrder.Columns)
            {
                if (Convert.ToString(row[column, DataRowVersion.Original]) == Convert.ToString(row[column]))
                    continue;
                using (IDbCommand command = Command("UPDATE workorder SET " + column.ColumnName + " = @value WHERE workorderid = @id", workOrderId, row[column]))
                {
                    command.ExecuteNonQuery();
                }
            }
            _workOrder.AcceptChanges();
        }

        /// <summary>A command on the shared connection with the values as @id and @value.</summary>
        private static IDbCommand Command(string sql, params object[] values)
        {
            IDbCommand command = TDE.GetSharedDbConnection().CreateCommand();
            command.CommandText = sql;
            string[] names = { "@id", "@value" };
            for (int i = 0; i < values.Length; i++)
            {
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = names[i];
                parameter.Value = values[i];
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
