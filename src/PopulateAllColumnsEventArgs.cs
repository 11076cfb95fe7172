/*
 * Event data holding one table name, set by the constructor and writable afterwards through
 * TableName.
 */
using System;

namespace BrariVan.Application.Framework.WinForms
{
    public class PopulateAllColumnsEventArgs : EventArgs
    {
        private string _tableName;
        public PopulateAllColumnsEventArgs(string tablename)
        {
            _tableName = tablename;
        }

        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }

        }
           
    }
}
