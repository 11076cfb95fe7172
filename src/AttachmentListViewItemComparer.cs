/*
 * Orders attachment list view items for a column sort. The column index chooses size,
 * last-modified date, creation date or, for any other index, the current file name, and a
 * descending order negates the result. These indices match the subitem positions that
 * AttachmentListViewItem creates.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// Implements the manual sorting of items by columns.
	/// </summary>
	class AttachmentListViewItemComparer : IComparer 
	{
		private int col;
		private SortOrder order;

		public AttachmentListViewItemComparer()
		{
			col = 0;
			order = SortOrder.Ascending;
		}

		public AttachmentListViewItemComparer(int column, SortOrder order)
		{
			col = column;
			this.order = order;
		}

		public int Compare(object x, object y)
		{
			int returnVal = -1;
			// Both arguments must be AttachmentListViewItem instances, otherwise the cast throws.
			AttachmentListViewItem item1 = (AttachmentListViewItem) x;
			AttachmentListViewItem item2 = (AttachmentListViewItem) y;
			if(col == 1)
			{
                returnVal = this.SizeCompare(item1, item2); 
			}
			else if(col == 2)
			{
                returnVal = LastModifiedDateCompare(item1, item2); 
			}
			else if(col == 4)
			{
				returnVal = CreationDateCompare(item1, item2); 
			}
            else
            {
                returnVal = DisplayNameCompare(item1, item2);
            }
            if (order == SortOrder.Descending)
            {
                // Negating works because each helper returns a sign-based result; for example,
                // sizes 10 and 20 give a negative value, which becomes positive when the order is
                // descending.
                returnVal *= -1;
            }
			return returnVal;
		}

        private int DisplayNameCompare(AttachmentListViewItem x, AttachmentListViewItem y)
        {
            // Culture-sensitive, case-sensitive comparison of the names, which may have been
            // renamed.
            return String.Compare(x.CurrentFileName, y.CurrentFileName);
        }        

		public int LastModifiedDateCompare(AttachmentListViewItem x, AttachmentListViewItem y)
		{
			return DateTime.Compare(x.LastModifiedDate , y.LastModifiedDate );
		}

		public int CreationDateCompare(AttachmentListViewItem x, AttachmentListViewItem y)
		{
            return DateTime.Compare(x.CreationDate, y.CreationDate); 
		}

        public int SizeCompare(AttachmentListViewItem x, AttachmentListViewItem y)
        {
            return x.FileSize.CompareTo(y.FileSize);
        }
	}
}
