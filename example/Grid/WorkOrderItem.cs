/*
 * One in-memory work order; Sample builds the 30-item list for the grid form's list mode.
 */
using System;
using System.ComponentModel;

namespace BrariVan.Example.Grid
{
    /// <summary>A work order held in memory, for the grid over a list.</summary>
    public class WorkOrderItem
    {
        public int WorkOrderId { get; set; }
        public string Title { get; set; }
        public string Status { get; set; }
        public DateTime DueDate { get; set; }

        public static BindingList<WorkOrderItem> Sample()
        {
            BindingList<WorkOrderItem> list = new BindingList<WorkOrderItem>();
            string[] statuses = { "Open", "In progress", "Closed" };
            for (int i = 1; i <= 30; i++)
            {
                // Status cycles by i % 3 (1 In progress, 2 Closed, 3 Open) and due dates span
                // today -3 to +3 days (i = 1 gives -2).
                list.Add(new WorkOrderItem { WorkOrderId = i, Title = "Listed work order " + i, Status = statuses[i % 3], DueDate = DateTime.Today.AddDays(i % 7 - 3) });
            }
            return list;
        }
    }
}
