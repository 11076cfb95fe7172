/*
 * Event data carrying the handle of a grid row, set once in the constructor and exposed read-only.
 */
using System;

namespace BrariVan.Application.Framework.WinForms
{
    public class RowChangedEventArgs : EventArgs
    {
        private int _rowHandle;

        public RowChangedEventArgs(int rowHandle)
        {
            _rowHandle = rowHandle;
        }

        public int RowHandle
        {
            get
            {
                return _rowHandle;
            }
        }
    }
}
