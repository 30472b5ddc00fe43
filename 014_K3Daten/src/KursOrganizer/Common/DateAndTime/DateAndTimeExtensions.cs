using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace KursOrganizer.Common.DateAndTime
{
    public static class DateAndTimeExtensions
    {
        /// <summary>
        /// Only the time of day (on the first day of the calendar), so that times compare without their dates.
        /// </summary>
        public static DateTime ToTimeOnly(this DateTime value)
        {
            return DateTime.MinValue.Add(value.TimeOfDay);
        }

        /// <summary>
        /// Orders by week day, the current culture's first day of the week first, then by the second key.
        /// </summary>
        public static IOrderedEnumerable<T> OrderByWeekDayThenBy<T, TKey>(this IEnumerable<T> source, Func<T, DayOfWeek> weekDay, Func<T, TKey> thenBy)
        {
            int firstDay = (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            return source.OrderBy(x => ((int)weekDay(x) - firstDay + 7) % 7).ThenBy(thenBy);
        }
    }
}
