/*
 * Date helpers for age in whole years, inclusive range checks, stepping over weekdays only,
 * calendar quarters and weekday lookup by localized name, plus a string capitaliser; all are
 * stateless and read the clock only through DateTime.Today.
 */
using System;
using System.Globalization;
using System.Linq;

namespace K3Daten
{
	public static class DateTimeExtensions
	{
		/// <summary>
		/// Upper-cases the first character and lower-cases the rest, so "hELLO" becomes "Hello";
		/// null or empty input throws.
		/// </summary>
		public static string FirstCharToUpper(string input)
		{
			if (string.IsNullOrEmpty(input))
				throw new ArgumentException("ARGH!");
			return input.First().ToString().ToUpper() + input.Substring(1).ToLower();
		}

		public static int Age(this DateTime dateOfBirth)
		{
			// Takes one year off when today's month and day come before the birthday: birthday
			// month 5 day 10, today month 5 day 9, years 24 apart, gives 23.
			if (DateTime.Today.Month < dateOfBirth.Month || DateTime.Today.Month == dateOfBirth.Month && DateTime.Today.Day < dateOfBirth.Day)
			{
				return (DateTime.Today.Year - dateOfBirth.Year - 1);
			}
			else
			{
				return DateTime.Today.Year - dateOfBirth.Year;
			}
		}

		public static bool IsBetween(this DateTime dt, DateTime startDate, DateTime endDate, bool compareTime = false)
		{
			// Both bounds are inclusive; without compareTime only the date parts are compared.
			return compareTime ? dt >= startDate && dt <= endDate : dt.Date >= startDate.Date && dt.Date <= endDate.Date;
		}
		public static DateTime AddWorkdays(this DateTime date, int workingDays)
		{
			// Steps one day at a time in the direction of the sign and counts only Monday to
			// Friday, so Friday plus 1 skips the weekend and lands on Monday; 0 returns date
			// unchanged.
			int dayOfWeek = workingDays < 0 ? -1 : 1;
			var tmpDate = date;
			while (workingDays != 0)
			{
				tmpDate = tmpDate.AddDays(dayOfWeek);

				if (tmpDate.DayOfWeek != DayOfWeek.Saturday && tmpDate.DayOfWeek != DayOfWeek.Sunday)
					workingDays -= dayOfWeek;
			}
			return tmpDate;
		}

		/// <summary>
		/// Finds the weekday whose name in the given culture matches name, ignoring case.
		/// </summary>
		public static bool TryGetWeekDayByLocalizedName(CultureInfo culture, string name, out DayOfWeek weekDay)
		{
			int index = Array.FindIndex(culture.DateTimeFormat.DayNames, d => string.Equals(d, name, StringComparison.CurrentCultureIgnoreCase));
			// DayNames starts at Sunday just like DayOfWeek, so the index casts directly; with no
			// match weekDay is Sunday and false is returned.
			weekDay = index < 0 ? DayOfWeek.Sunday : (DayOfWeek)index;
			return index >= 0;
		}

		public static int GetQuarter(this DateTime date)
		{
			if (date.Month >= 4 && date.Month <= 6) return 2;
			if (date.Month >= 7 && date.Month <= 9) return 3;
			if (date.Month >= 10 && date.Month <= 12) return 4;
			// Months 1 to 3 fall through to here.
			return 1;
		}
	}
}
