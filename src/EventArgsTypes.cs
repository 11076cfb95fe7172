/*
 * Event-data classes that store the values given to their constructors and expose them through
 * getters. No shown code changes them after construction.
 */
using System;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>Data of CreateEntityEventHandler: the entity that was created.</summary>
    public class CreateEntityEventArgs : EventArgs
    {
        /// <summary>
        /// The field is not readonly, but only the constructor assigns it.
        /// </summary>
        private object _entity;

        public CreateEntityEventArgs(object entity)
        {
            _entity = entity;
        }

        public object Entity
        {
            get { return _entity; }
        }
    }

    /// <summary>Data of BrariVanGridView.ColumnVisibleIndexChanged: the column that moved.</summary>
    public class ColumnVisibleIndexChangedEventArgs : EventArgs
    {
        private readonly GridColumn _column;

        /// <summary>
        /// The column is stored as passed, without a null check.
        /// </summary>
        public ColumnVisibleIndexChangedEventArgs(GridColumn column)
        {
            _column = column;
        }

        public GridColumn Column
        {
            get { return _column; }
        }
    }

    /// <summary>Data of DetailListControl.UpdateActionButton: a row's item and one of its action buttons.</summary>
    public class UpdateActionButtonEventArgs : EventArgs
    {
        private readonly object _item;
        private readonly EditorButton _button;

        /// <summary>
        /// Both values are stored as passed, without null checks, so a handler may receive null.
        /// </summary>
        public UpdateActionButtonEventArgs(object item, EditorButton button)
        {
            _item = item;
            _button = button;
        }

        public object Item
        {
            get { return _item; }
        }

        public EditorButton Button
        {
            get { return _button; }
        }
    }
}
