using System;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// Arguments of an event whose handlers may cancel what is about to happen.
    /// </summary>
    public class CancelableEventArgs : EventArgs
    {
        private bool _cancel;

        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }
    }
}
