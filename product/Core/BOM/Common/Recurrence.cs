using System;
using System.Data;
using BrariVan.Core.BOM.Common.ScheduledTasks;
using BrariVan.Core.Data;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.BOM.Common
{
    /// <summary>
    /// When a scheduled task runs: from StartTime, every Periodicity hours (Hourly, until EndTime),
    /// days (Daily) or weeks (Weekly, on WeekDays), or monthly on day Periodicity of the month.
    /// Stored in the recurrence table; RecurrenceDAO loads it.
    /// </summary>
    public class Recurrence : BOMObject
    {
        private FrequencyType _frequency;
        private DateTime _startTime = DateTime.Today;
        private DateTime? _endTime;
        private int _periodicity = 1;
        private WeekDays? _weekDays;

        public Recurrence()
        {
        }

        public Recurrence(FrequencyType frequency)
        {
            Frequency = frequency;
        }

        /// <summary>Setting Weekly gives WeekDays a value (no day) if it has none.</summary>
        public FrequencyType Frequency
        {
            get { return _frequency; }
            set
            {
                SetValue(ref _frequency, value);
                if (value == FrequencyType.Weekly && !_weekDays.HasValue)
                {
                    _weekDays = 0;
                }
            }
        }

        public DateTime StartTime
        {
            get { return _startTime; }
            set { SetValue(ref _startTime, value); }
        }

        public DateTime? EndTime
        {
            get { return _endTime; }
            set { SetValue(ref _endTime, value); }
        }

        /// <summary>The interval in hours, days or weeks; for Monthly, the day of the month.</summary>
        public int Periodicity
        {
            get { return _periodicity; }
            set { SetValue(ref _periodicity, value); }
        }

        /// <summary>The days of a weekly recurrence; null for the other frequencies until set.</summary>
        public WeekDays? WeekDays
        {
            get { return _weekDays; }
            set { SetValue(ref _weekDays, value); }
        }

        internal void Load(DataRow row)
        {
            Id = DbValue.ToInt(row, "recurrenceid");
            _frequency = (FrequencyType)DbValue.ToInt(row, "frequency");
            _startTime = DbValue.ToDateTime(row, "starttime");
            _endTime = DbValue.ToNullableDateTime(row, "endtime");
            _periodicity = DbValue.ToInt(row, "periodicity");
            int? weekDays = DbValue.ToNullableInt(row, "weekdays");
            _weekDays = weekDays.HasValue ? (WeekDays?)weekDays.Value : null;
            MarkLoaded();
        }

        protected override void Insert(DBSession session)
        {
            Id = session.ExecuteInsert(
                "INSERT INTO recurrence (frequency, starttime, endtime, periodicity, weekdays) VALUES (@p0, @p1, @p2, @p3, @p4)",
                (int)_frequency, _startTime, _endTime, _periodicity, WeekDaysValue());
        }

        protected override void Update(DBSession session)
        {
            session.ExecuteNonQuery(
                "UPDATE recurrence SET frequency = @p0, starttime = @p1, endtime = @p2, periodicity = @p3, weekdays = @p4 WHERE recurrenceid = @p5",
                (int)_frequency, _startTime, _endTime, _periodicity, WeekDaysValue(), Id);
        }

        private object WeekDaysValue()
        {
            return _weekDays.HasValue ? (object)(int)_weekDays.Value : null;
        }
    }
}
