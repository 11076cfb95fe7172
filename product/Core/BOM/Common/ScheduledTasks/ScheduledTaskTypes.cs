using System;

namespace BrariVan.Core.BOM.Common.ScheduledTasks
{
    /// <summary>How often a recurrence repeats.</summary>
    public enum FrequencyType
    {
        Hourly,
        Daily,
        Weekly,
        Monthly
    }

    /// <summary>The days of the week a weekly recurrence runs on.</summary>
    [Flags]
    public enum WeekDays
    {
        Sun = 1,
        Mon = 2,
        Tue = 4,
        Wed = 8,
        Thu = 16,
        Fri = 32,
        Sat = 64
    }
}
