/*
 * Carries a database session and a DataTable of changes to handlers of a save event. The
 * constructor rejects null for either argument, and both properties can be set only inside the
 * class.
 */
using System;
using System.Data;
using BrariVan.Core.DataAccess;
using BrariVan.Utility.Common;

namespace BrariVan.Application.Framework.WinForms
{
    public class SaveGridDataChangesEventArgs: EventArgs
    {
        public DBSession DbSession { get; private set; }
        public DataTable Changes { get; private set; }
        public SaveGridDataChangesEventArgs(DBSession dbSession, DataTable changes)
        {
            ValueUtility.AssertNotNullObject("dbSession", dbSession);
            ValueUtility.AssertNotNullObject("changes", changes);
            DbSession = dbSession;
            Changes = changes;
        }
    }
}
