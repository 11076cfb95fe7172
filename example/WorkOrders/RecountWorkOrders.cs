using System;
using System.Data;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.Framework.WinForms.Dialogs;

namespace BrariVan.Example.WorkOrders
{
    /// <summary>
    /// Counts the work orders behind a wait dialog, under the wait cursor, and shows the count in the
    /// window's status bar.
    /// </summary>
    public static class RecountWorkOrders
    {
        // Metadata ids of the dialog's title and wait message (product/Schema.sql).
        private const int TitleMetadataId = 33001;
        private const int WaitMessageMetadataId = 33002;

        public static void Run(BrariVanWindow window)
        {
            int count = 0;
            new WaitDialog(window, () =>
            {
                using (new WaitCursor())
                {
                    IDbCommand command = TDE.GetSharedDbConnection().CreateCommand();
                    command.CommandText = "SELECT COUNT(*) FROM workorder";
                    count = Convert.ToInt32(command.ExecuteScalar());
                }
            }, TitleMetadataId, WaitMessageMetadataId).Dispose();
            window.ShowStatus("{0} work orders", count);
        }
    }
}
