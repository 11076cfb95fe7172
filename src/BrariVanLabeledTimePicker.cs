/*
 * Puts a time editor under the label of a labeled control and forwards its read-only state. Any
 * change of the edited value marks the control dirty through OnControlDirtied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A labeled time editor: bind "EditValue" through DataBindings; editing the time dirties the form.
    /// </summary>
    public class BrariVanLabeledTimePicker : BrariVanLabeledControl, IReadOnlyCapable
    {
        private readonly TimeEdit timeEdit = new TimeEdit();
        private bool _inheritReadOnly = true;

        public BrariVanLabeledTimePicker()
        {
            ((ISupportInitialize)timeEdit.Properties).BeginInit();
            SuspendLayout();
            timeEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Placed 15 pixels down, below the label; the minimum height of 35 is those 15 plus
            // the editor's 20.
            timeEdit.Location = new Point(0, 15);
            timeEdit.Margin = new Padding(0);
            timeEdit.Name = "timeEdit";
            timeEdit.Size = new Size(100, 20);
            timeEdit.TabIndex = 0;
            timeEdit.EditValueChanged += delegate { OnControlDirtied(); };
            Controls.Add(timeEdit);
            // Index 0 puts the editor at the front of the child controls.
            Controls.SetChildIndex(timeEdit, 0);
            MinimumSize = new Size(0, 35);
            Name = "BrariVanLabeledTimePicker";
            ((ISupportInitialize)timeEdit.Properties).EndInit();
            ResumeLayout(false);
            // Handed to the base class only after the editor is fully set up.
            Control = timeEdit;
        }

        [Browsable(false)]
        public TimeEdit TimeEdit
        {
            get { return timeEdit; }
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
            get { return timeEdit.ReadOnly; }
            set { timeEdit.ReadOnly = value; }
        }
    }
}
