/*
 * Carries a request for a column's filter values to event handlers. Column and CountOnly are fixed
 * when the object is created. Items and CountGreaterThenMaxRows start as null and false and are
 * settable, so a handler can put its results there.
 */
namespace BrariVan.Application.Framework.WinForms
{
    using System;

    public class FilterValuesNeededEventArgs : EventArgs
    {
        private BrariVanGridColumn _column;
        private bool _countGreaterThenMaxRows;
        private bool _countOnly;
        private object[] _items;

        public FilterValuesNeededEventArgs(BrariVanGridColumn column, bool countOnly)
        {
            this._column = column;
            this._countOnly = countOnly;
        }

        public BrariVanGridColumn Column
        {
            get
            {
                return this._column;
            }
        }

        public bool CountGreaterThenMaxRows
        {
            get
            {
                return this._countGreaterThenMaxRows;
            }
            set
            {
                this._countGreaterThenMaxRows = value;
            }
        }

        public bool CountOnly
        {
            get
            {
                return this._countOnly;
            }
        }

        /// <summary>
        /// Remains null unless a handler assigns it, so code that reads it has to allow for no
        /// values.
        /// </summary>
        public object[] Items
        {
            get
            {
                return this._items;
            }
            set
            {
                this._items = value;
            }
        }
    }
}
