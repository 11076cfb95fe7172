// Stand-in for Keyoti RapidSpell (Keyoti.RapidSpell.IAYTTextBox, AYTTextBox, AYTRichTextBox): the text
// boxes RapidSpellAsYouType watches. AYTTextBox is a plain TextBox and AYTRichTextBox a plain RichTextBox;
// ShowCutCopyPasteContextMenu gives them a Cut/Copy/Paste menu.
using System.Windows.Forms;

namespace Keyoti.RapidSpell
{
    /// <summary>Marks a box RapidSpellAsYouType can watch; every implementer is a TextBoxBase.</summary>
    public interface IAYTTextBox
    {
    }

    public class AYTTextBox : TextBox, IAYTTextBox
    {
        private bool _showCutCopyPaste;

        public bool ShowCutCopyPasteContextMenu
        {
            get { return _showCutCopyPaste; }
            set
            {
                _showCutCopyPaste = value;
                ContextMenuStrip = value ? CutCopyPasteMenu.Create(this) : null;
            }
        }
    }

    public class AYTRichTextBox : RichTextBox, IAYTTextBox
    {
        private bool _showCutCopyPaste;

        public bool ShowCutCopyPasteContextMenu
        {
            get { return _showCutCopyPaste; }
            set
            {
                _showCutCopyPaste = value;
                ContextMenuStrip = value ? CutCopyPasteMenu.Create(this) : null;
            }
        }
    }

    internal static class CutCopyPasteMenu
    {
        internal static ContextMenuStrip Create(TextBoxBase box)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            ToolStripItem cut = menu.Items.Add("Cut", null, delegate { box.Cut(); });
            ToolStripItem copy = menu.Items.Add("Copy", null, delegate { box.Copy(); });
            ToolStripItem paste = menu.Items.Add("Paste", null, delegate { box.Paste(); });
            menu.Opening += delegate
            {
                cut.Enabled = box.SelectionLength > 0 && !box.ReadOnly;
                copy.Enabled = box.SelectionLength > 0;
                paste.Enabled = !box.ReadOnly && Clipboard.ContainsText();
            };
            return menu;
        }
    }
}
