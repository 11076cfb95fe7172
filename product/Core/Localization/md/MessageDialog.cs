using System.Windows.Forms;

namespace BrariVan.Core.Localization.md
{
    /// <summary>A message box for localized texts.</summary>
    public static class MessageDialog
    {
        /// <summary>
        /// Shows the message. helpContextId names the help topic of the message; the product ships no help
        /// file here, so no help button is offered.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int helpContextId)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
