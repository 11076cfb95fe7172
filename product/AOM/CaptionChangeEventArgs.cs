/*
 * Carries a change of window caption: the identifier the window had, the one it has now, and the
 * new caption. A listener that keys windows by identifier can use it to move an entry from the old
 * key to the new one. All three values are fixed at construction.
 */
using System;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// A window's caption changed; its identifier, made from the caption, changed with it.
    /// </summary>
    public class CaptionChangeEventArgs : EventArgs
    {
        private readonly string _oldWindowIdentifier;
        private readonly string _newWindowIdentifier;
        private readonly string _caption;

        public CaptionChangeEventArgs(string oldWindowIdentifier, string newWindowIdentifier, string caption)
        {
            _oldWindowIdentifier = oldWindowIdentifier;
            _newWindowIdentifier = newWindowIdentifier;
            _caption = caption;
        }

        public string OldWindowIdentifier
        {
            get { return _oldWindowIdentifier; }
        }

        public string NewWindowIdentifier
        {
            get { return _newWindowIdentifier; }
        }

        public string Caption
        {
            get { return _caption; }
        }
    }
}
