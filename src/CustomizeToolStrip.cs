using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Runs the toolbar customization dialog for a set of strips. The items a strip can hold are asked
    /// of the SelectedToolStripChanged handlers; on OK each strip gets the items the user chose, in
    /// order, and saves them to its settings.
    /// </summary>
    public class CustomizeToolStrip : Component
    {
        private BrariVanToolStrip[] _stripsToShow = new BrariVanToolStrip[0];
        private BrariVanToolStrip _selectedToolStrip;

        /// <summary>Raised when the dialog shows a strip: the handler sets the items that strip can hold.</summary>
        public event SelectedToolStripChangedEventHandler SelectedToolStripChanged;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BrariVanToolStrip[] StripsToShow
        {
            get { return _stripsToShow; }
            set { _stripsToShow = value ?? new BrariVanToolStrip[0]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BrariVanToolStrip SelectedToolStrip
        {
            get { return _selectedToolStrip; }
            set { _selectedToolStrip = value; }
        }

        /// <summary>Shows the dialog at the location (screen coordinates) and applies the result on OK.</summary>
        public DialogResult ShowDialog(IWin32Window owner, Point location)
        {
            BrariVanToolStrip selected = _selectedToolStrip;
            if (selected == null && _stripsToShow.Length > 0)
            {
                selected = _stripsToShow[0];
            }
            using (CustomizeToolStripForm form = new CustomizeToolStripForm(this, _stripsToShow, selected))
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = location;
                DialogResult result = form.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    foreach (ToolStripWithItems stripWithItems in form.GetToolStripsAndItems())
                    {
                        ApplyItems((BrariVanToolStrip)stripWithItems.Strip, stripWithItems.Items);
                    }
                }
                return result;
            }
        }

        /// <summary>The items the strip can hold: the handlers' answer, or the strip's own items.</summary>
        internal ToolStripItem[] GetItemsForStrip(BrariVanToolStrip strip)
        {
            CustomizeToolStripAvailableEventArgs e = new CustomizeToolStripAvailableEventArgs(strip);
            if (SelectedToolStripChanged != null)
            {
                SelectedToolStripChanged(this, e);
            }
            if (e.AvailableItems != null)
            {
                return e.AvailableItems;
            }
            ToolStripItem[] items = new ToolStripItem[strip.Items.Count];
            strip.Items.CopyTo(items, 0);
            return items;
        }

        private static void ApplyItems(BrariVanToolStrip strip, ToolStripItem[] items)
        {
            if (strip == null || items == null)
            {
                return;
            }
            strip.SuspendLayout();
            strip.Items.Clear();
            foreach (ToolStripItem item in items)
            {
                if (item != null)
                {
                    strip.Items.Add(item);
                }
            }
            strip.ResumeLayout(true);
            if (strip.SaveSettings)
            {
                strip.SaveComponentSettings();
            }
        }
    }
}
