/*
 * Puts a combo box editor under the label of a labeled control and forwards its items and
 * read-only state. Every change of EditValue marks the control dirty through OnControlDirtied.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A labeled BrariVanComboBoxEdit: bind "EditValue" through DataBindings; a change of value dirties the form.
    /// </summary>
    public class BrariVanLabeledComboBoxEdit : BrariVanLabeledControl, IReadOnlyCapable
    {
        private readonly BrariVanComboBoxEdit comboBoxEdit = new BrariVanComboBoxEdit();
        private bool _inheritReadOnly = true;

        public BrariVanLabeledComboBoxEdit()
        {
            ((ISupportInitialize)comboBoxEdit.Properties).BeginInit();
            SuspendLayout();
            comboBoxEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Placed 15 pixels down, below the label; the minimum height of 35 is those 15 plus
            // the editor's 20.
            comboBoxEdit.Location = new Point(0, 15);
            comboBoxEdit.Margin = new Padding(0);
            comboBoxEdit.Name = "comboBoxEdit";
            comboBoxEdit.Size = new Size(200, 20);
            comboBoxEdit.TabIndex = 0;
            // Adds the editor's default button.
            comboBoxEdit.Properties.AddDefaultButton();
            comboBoxEdit.EditValueChanged += delegate { OnControlDirtied(); };
            Controls.Add(comboBoxEdit);
            // Index 0 puts the editor at the front of the child controls.
            Controls.SetChildIndex(comboBoxEdit, 0);
            MinimumSize = new Size(0, 35);
            Name = "BrariVanLabeledComboBoxEdit";
            ((ISupportInitialize)comboBoxEdit.Properties).EndInit();
            ResumeLayout(false);
            // Handed to the base class only after the editor is fully set up.
            Control = comboBoxEdit;
        }

        [Browsable(false)]
        public BrariVanComboBoxEdit ComboBoxEdit
        {
            get { return comboBoxEdit; }
        }

        [Browsable(false)]
        public ComboBoxItemCollection Items
        {
            get { return comboBoxEdit.Properties.Items; }
        }

        [Category("Behavior"), Browsable(true), DefaultValue(true)]
        public bool InheritReadOnly
        {
            get { return _inheritReadOnly; }
            // Only stored here; this class does not read it.
            set { _inheritReadOnly = value; }
        }

        [Category("Behavior"), Browsable(true), DefaultValue(false)]
        public bool ReadOnly
        {
            get { return comboBoxEdit.ReadOnly; }
            set { comboBoxEdit.ReadOnly = value; }
        }
    }
}
