using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;

namespace BrariVan.Example.WorkOrders
{
    /// <summary>
    /// The pages a work order's detail window shows beside its fields: a caption and what makes the page's
    /// content for the window and the work order's id.
    /// </summary>
    public static class WorkOrderPages
    {
        public static readonly List<KeyValuePair<string, Func<BrariVanDetailWindow, int, Control>>> All =
            new List<KeyValuePair<string, Func<BrariVanDetailWindow, int, Control>>>
            {
                new KeyValuePair<string, Func<BrariVanDetailWindow, int, Control>>("Text", (window, id) => new NotesTextPage(window, id)),
                new KeyValuePair<string, Func<BrariVanDetailWindow, int, Control>>("Lookups", WorkOrderLookupsPage.Create),
                // One line per page: new KeyValuePair<string, Func<BrariVanDetailWindow, int, Control>>("Notes", (window, id) => new NotesPage(window, id)),
                new KeyValuePair<string, Func<BrariVanDetailWindow, int, Control>>("Notes", (window, id) => new NotesPage(window, id)),
                new KeyValuePair<string, Func<BrariVanDetailWindow, int, Control>>("History", (window, id) => new HistoryPage(window, id)),
                new KeyValuePair<string, Func<BrariVanDetailWindow, int, Control>>("Attachments", (window, id) => new AttachmentsPage(window, id)),
                new KeyValuePair<string, Func<BrariVanDetailWindow, int, Control>>("Users", (window, id) => new UsersPage(window, id)),
            };
    }
}
