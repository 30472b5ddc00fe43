/*
 * Describes one recurring weekly availability slot: a weekday plus start and end times. The slot
 * can turn into a concrete slot on a given date. The weekday can be read or set through
 * current-culture day names, and out-of-range enum values fall back to Monday. A range is valid
 * when start is not after end.
 */
using KursOrganizer.Common.DateAndTime;
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace K3Daten.AvailabilityHandling
{
    public class WeekdayAvailTimeSlot : ITimeSlot
    {
        private DateTime _endTime;
        private DateTime _startTime;
        private DayOfWeek _dayOfWeek;

        public Guid Id { get; set; } = Guid.NewGuid();

        public WeekdayAvailTimeSlot()
        {
            // The default weekday follows the current culture's first day of the week.
            DayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
        }

        [JsonIgnore]
        public string DayOfWeekLocalized
        {
            // DayNames is indexed by the enum value, which is 0 for Sunday.
            get => CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(int)DayOfWeek];
            set
            {
                // Names that are not recognised leave the weekday unchanged.
                if (DateTimeExtensions.TryGetWeekDayByLocalizedName(CultureInfo.CurrentCulture, value, out var weekDay))
                {
                    DayOfWeek = weekDay;
                }
            }
        }

        public DayOfWeek DayOfWeek { get => _dayOfWeek; set => _dayOfWeek = ((int)value < 0 || (int)value > 6) ? DayOfWeek.Monday : value; }
        public DateTime StartTime { get => _startTime; set => _startTime = value.ToTimeOnly(); }
        public DateTime EndTime { get => _endTime; set => _endTime = value.ToTimeOnly(); }
        public bool IsValidRange => StartTime <= EndTime;
        /// <summary>
        /// TimeSpan.MinValue signals an invalid range, and equal times give a zero duration.
        /// </summary>
        public TimeSpan Duration => IsValidRange ? EndTime.Subtract(StartTime) : TimeSpan.MinValue;

        /// <summary>
        /// Adds each time of day to the given day's date, so a Monday 09:00–11:00 slot on a date
        /// yields that date 09:00–11:00, as an editable TimeSlotEdit when asWritable is true.
        /// </summary>
        public ITimeSlot ToRealTimeSlot(DateTime day, bool asWritable) => asWritable ?
                new TimeSlotEdit(day.Date.Add(StartTime.TimeOfDay), day.Date.Add(EndTime.TimeOfDay)) :
                new TimeSlot(day.Date.Add(StartTime.TimeOfDay), day.Date.Add(EndTime.TimeOfDay));

        public override string ToString()
        {
            var ci = CultureInfo.CurrentUICulture;
            // Lowercases the day name and appends "s", giving text such as "mondays, …".
            return $"{DayOfWeekLocalized.ToLower(ci)}s, {StartTime:t} - {EndTime:t} {(IsValidRange ? "" : " (invalid)")}";
        }
    }
}
