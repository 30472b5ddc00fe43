using System;

namespace MITETOR.UI.CommonControls
{
    /// <summary>
    /// A working time in days, hours and minutes (e.g. "1d 2h 30m"), as K3WorkHoursEdit shows and parses it;
    /// how many hours make a day and minutes an hour is the editor's setting.
    /// </summary>
    public struct K3WorkingTime : IEquatable<K3WorkingTime>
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

        public int GetTotalMinutes(int hoursPerDay, int minutesPerHour) => ((Days * hoursPerDay) + Hours) * minutesPerHour + Minutes;

        public static K3WorkingTime FromTotalMinutes(int totalMinutes, int hoursPerDay, int minutesPerHour)
        {
            int days = 0, hours = 0, minutes = totalMinutes;
            NormalizeDateTimeValues(ref days, ref hours, ref minutes, hoursPerDay, minutesPerHour);
            return new K3WorkingTime(days, hours, minutes);
        }

        /// <summary>
        /// Units that were not given (-1) become 0; minutes beyond an hour carry into the hours and hours beyond a
        /// day into the days, e.g. 10d 70h 65m with 8 hours a day gives 18d 7h 5m.
        /// </summary>
        public static void NormalizeDateTimeValues(ref int days, ref int hours, ref int minutes, int hoursPerDay, int minutesPerHour)
        {
            days = Math.Max(days, 0);
            hours = Math.Max(hours, 0);
            minutes = Math.Max(minutes, 0);
            hours += minutes / minutesPerHour;
            minutes %= minutesPerHour;
            days += hours / hoursPerDay;
            hours %= hoursPerDay;
        }

        public bool Equals(K3WorkingTime other) => Days == other.Days && Hours == other.Hours && Minutes == other.Minutes;
        public override bool Equals(object obj) => obj is K3WorkingTime other && Equals(other);
        public override int GetHashCode() => (Days * 397 ^ Hours) * 397 ^ Minutes;
        public static bool operator ==(K3WorkingTime left, K3WorkingTime right) => left.Equals(right);
        public static bool operator !=(K3WorkingTime left, K3WorkingTime right) => !left.Equals(right);

        public override string ToString() => $"{Days}d {Hours}h {Minutes}m";
    }
}
