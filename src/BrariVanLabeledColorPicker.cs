/*
 * Wraps a DevExpress ColorEdit as a labeled form field. The selected color and the preview
 * alignment pass straight to the inner editor, and the editor's ColorChanged event is raised again
 * with this control as the sender.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace BrariVan.Application.Framework.WinForms
{
    public partial class BrariVanLabeledColorPicker : BrariVanLabeledControl
    {
        public BrariVanLabeledColorPicker()
        {
            InitializeComponent();

            Control = innerColorEdit;
        }

        #region PROPERTIES
        [System.ComponentModel.Browsable(false)]
        public ColorEdit ColorEdit
        {
            // Exposes the inner editor for settings that are not mirrored here; it is hidden from
            // the property grid.
            get { return this.innerColorEdit; }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Gets or Sets the selected color")]
        public Color Color
        {
            get { return this.innerColorEdit.Color; }
            set { this.innerColorEdit.Color = value; }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Specifies the alignment of the preview color box")]
        [System.ComponentModel.DefaultValue(HorzAlignment.Near)]
        public HorzAlignment ColorAlignment
        {
            get { return this.innerColorEdit.Properties.ColorAlignment; }
            set { this.innerColorEdit.Properties.ColorAlignment = value; }
        }
        #endregion

        #region EVENTS

        [System.ComponentModel.Category("Events")]
        [System.ComponentModel.Description("Occurs when the value of the ColorEdits.Color property changes")]
        public event EventHandler ColorChanged;

        private void innerColorEdit_ColorChanged(object sender, EventArgs e)
        {
            // The handler is copied to a local first, so a subscriber that removes itself between
            // the null check and the call cannot leave a null delegate to invoke. The original
            // event args are passed on unchanged.
            EventHandler handler = ColorChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region OVERRIDES
        public override void SetToolTip(string toolTipText)
        {
            // Sets the tooltip on the inner editor itself.
            innerColorEdit.ToolTip = toolTipText;
        }
        #endregion
    }
}
