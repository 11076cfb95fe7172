/*
 * Event data that carries one attachment count, fixed at construction and exposed read-only
 * through AttachmentCount.
 */
using System;

namespace BrariVan.Application.Framework.WinForms
{
    public class AttachmentCountChangedEventArgs : EventArgs
    {
        private int _attachmentCount;

        public int AttachmentCount
        {
            get { return _attachmentCount; }
        }

        public AttachmentCountChangedEventArgs(int attachmentCount)
        {
            _attachmentCount = attachmentCount;
        }

    } 
}
