/*
 * A plain typed list of attachment list view items that also exposes the non-generic list
 * interfaces.
 */
using System.Collections;
using System.Collections.Generic;

namespace BrariVan.Application.Framework.WinForms
{
    class AttachmentListViewItemCollection : List<AttachmentListViewItem>, IList, ICollection, IEnumerable
    {
        public AttachmentListViewItemCollection() : base() { }
    }
}
