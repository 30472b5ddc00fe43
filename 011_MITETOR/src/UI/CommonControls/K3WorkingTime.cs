using System;

namespace MITETOR.UI.CommonControls
{
    /// <summary>
    /// A working time in days, hours and minutes, as K3WorkHoursEdit reads and shows it ("1d 2h 30m").
    /// How many hours make a day and minutes an hour is given by the caller.
    /// </summary>
    public struct K3WorkingTime
    {
        public K3WorkingTime(int days, int hours, int minutes)
        {
            Days = days;
            Hours = hours;
            Minutes = minutes;
        }

        public int Days { get; }
        public int Hours { get; }
        public int Minutes { get; }

        public int GetTotalMinutes(int hoursPerDay, int minutesPerHour)
        {
            return (Days * hoursPerDay + Hours) * minutesPerHour + Minutes;
        }

        public static K3WorkingTime FromTotalMinutes(int totalMinutes, int hoursPerDay, int minutesPerHour)
        {
            int days = 0, hours = 0, minutes = totalMinutes;
            NormalizeDateTimeValues(ref days, ref hours, ref minutes, hoursPerDay, minutesPerHour);
            return new K3WorkingTime(days, hours, minutes);
        }

        /// <summary>
        /// Units the input left out (-1) count as 0; minutes beyond an hour go into the hours, hours
        /// beyond a day into the days ("10d 70h 65m" with 8 hours a day gives 18d 7h 5m).
        /// </summary>
        public static void NormalizeDateTimeValues(ref int days, ref int hours, ref int minutes, int hoursPerDay, int minutesPerHour)
        {
            if (days < 0) days = 0;
            if (hours < 0) hours = 0;
            if (minutes < 0) minutes = 0;
            hours += minutes / minutesPerHour;
            minutes %= minutesPerHour;
            days += hours / hoursPerDay;
            hours %= hoursPerDay;
        }

        public static bool operator ==(K3WorkingTime a, K3WorkingTime b)
        {
            return a.Days == b.Days && a.Hours == b.Hours && a.Minutes == b.Minutes;
        }

        public static bool operator !=(K3WorkingTime a, K3WorkingTime b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is K3WorkingTime other && this == other;
        }

        public override int GetHashCode()
        {
            return (Days * 397 ^ Hours) * 397 ^ Minutes;
        }

        /// <summary>The units that are set, e.g. "1d 2h 30m", "6h 52m"; "0m" for no time.</summary>
        public override string ToString()
        {
            string text = string.Empty;
            if (Days != 0) text += Days + "d ";
            if (Hours != 0) text += Hours + "h ";
            if (Minutes != 0 || text.Length == 0) text += Minutes + "m";
            return text.TrimEnd();
        }
    }
}
