/*
 * Adapts a drop-down toolbar button to the metadata-linking contract. Label reads and writes the
 * button's own Text, and SetToolTip replaces the automatic tooltip with the given text. The other
 * metadata properties return fixed values and ignore assignments.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A ToolStripDropDownButton whose label and tooltip come from metadata.
    /// </summary>
    public class BrariVanToolStripDropDownButton : ToolStripDropDownButton, IMetadataLinkable
    {
        /// <summary>
        /// Browsable(false) hides these properties from the designer's property grid, and
        /// ReadOnly(true) marks them read-only there.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public virtual string Label
        {
            get { return Text; }
            set { Text = value; }
        }

        [Browsable(false), ReadOnly(true)]
        public virtual string Mask
        {
            get { return "Undefined"; }
            // The setter discards the value, so every read returns "Undefined" whatever was
            // assigned.
            set { }
        }

        [Browsable(false), ReadOnly(true)]
        public virtual string DataType
        {
            get { return "Undefined"; }
            set { }
        }

        [Browsable(false), ReadOnly(true)]
        public virtual string DefaultValue
        {
            get { return "Undefined"; }
            set { }
        }

        [Browsable(false), ReadOnly(true)]
        public virtual int MaxFieldLength
        {
            // The setter is empty, so every read gives -1.
            get { return -1; }
            set { }
        }

        public virtual void SetToolTip(string toolTipText)
        {
            // With AutoToolTip on, the button would show its Text as the tip; turning it off lets
            // ToolTipText be shown instead.
            AutoToolTip = false;
            ToolTipText = toolTipText;
        }

        public virtual void SetHelp(string helpText)
        {
        }
    }
}
