/*
 * Puts a view combo box under the label of a labeled control and forwards its grid and view
 * selection. The control is marked dirty on SelectionChangeCommitted, not on every selection
 * change.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A labeled drop-down of the saved views of a BrariVanGrid (see ViewComboBox).
    /// </summary>
    public class BrariVanLabeledViewComboBox : BrariVanLabeledControl
    {
        private readonly BrariVanViewComboBox viewComboBox = new BrariVanViewComboBox();

        public BrariVanLabeledViewComboBox()
        {
            SuspendLayout();
            viewComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Placed 15 pixels down, below the label; the minimum height of 36 is those 15 plus
            // the box's 21.
            viewComboBox.Location = new Point(0, 15);
            viewComboBox.Margin = new Padding(0);
            viewComboBox.Name = "viewComboBox";
            viewComboBox.Size = new Size(200, 21);
            viewComboBox.TabIndex = 0;
            viewComboBox.SelectionChangeCommitted += delegate { OnControlDirtied(); };
            Controls.Add(viewComboBox);
            // Index 0 puts the box at the front of the child controls.
            Controls.SetChildIndex(viewComboBox, 0);
            MinimumSize = new Size(0, 36);
            Name = "BrariVanLabeledViewComboBox";
            ResumeLayout(false);
            Control = viewComboBox;
        }

        [Browsable(false)]
        public BrariVanViewComboBox ViewComboBox
        {
            get { return viewComboBox; }
        }

        [Category("Behavior"), DefaultValue(null)]
        public BrariVanGrid Grid
        {
            get { return viewComboBox.Grid; }
            // The grid is held by the inner combo box; this property only forwards it.
            set { viewComboBox.Grid = value; }
        }

        public bool SelectViewByName(string name)
        {
            return viewComboBox.SelectViewByName(name);
        }
    }
}
