using System;
using System.Linq;

namespace K3Daten
{
	public static class DateTimeExtensions
	{
		/// <summary>
		/// Truncates a string down to a certain length.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		public static string Truncate(this string source, int length)
		{
			// A null source throws; a negative length throws from Substring.
			return source.Length > length ? source.Substring(0, length) : source;
		}

		/// <summary>
		/// True only for a string with non-whitespace characters; null is caught and gives false.
		/// </summary>
		public static bool ValidString(this string inComing)
		{
			bool result = false;

			try
			{
				if (inComing.Trim().Length > 0)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			catch
			{

			}
			return result;
		}


		public static string TrimLastCharacter(this string str)
		{
			if (string.IsNullOrEmpty(str))
			{
				return str;
			}

			// TrimEnd removes every trailing copy of the last character, e.g. "abcc" gives "ab",
			// not "abc".
			return str.TrimEnd(str[str.Length - 1]);
		}

		public static string TrimLastTwoCharacter(this string str)
		{


			// Strings shorter than three characters come back unchanged, e.g. "ab" stays "ab",
			// while "abc" gives "a".
			if (string.IsNullOrEmpty(str) || str.Length < 3)
			{
				return str;
			}

			else
			{
				string newstr = str.Substring(0, str.Length - 2);

				return newstr;
			}
		}

		public static string FirstCharToUpper(string input)
		{
			if (string.IsNullOrEmpty(input))
				throw new ArgumentException("ARGH!");
			// The rest is lowercased as well, e.g. "mÜLLER" gives "Müller".
			return input.First().ToString().ToUpper() + input.Substring(1).ToLower();
		}

		public static bool Intersects(this DateTime startDate, DateTime endDate,
										DateTime intersectingStartDate, DateTime intersectingEndDate)
		{
			// Inclusive at both ends, so ranges that only touch on the same instant count as
			// intersecting.
			return intersectingEndDate >= startDate
				&& intersectingStartDate <= endDate;
		}

		public static int Age(this DateTime dateOfBirth)
		{
			// Subtracts a year until the birthday has passed this year; someone born on 29
			// February ages on 1 March in non-leap years.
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
			return compareTime ? dt >= startDate && dt <= endDate : dt.Date >= startDate.Date && dt.Date <= endDate.Date;
		}
		public static DateTime AddWorkdays(this DateTime date, int workingDays)
		{
			// The sign of workingDays sets the direction; zero returns the date unchanged, even on
			// a weekend.
			int dayOfWeek = workingDays < 0 ? -1 : 1;
			var tmpDate = date;
			while (workingDays != 0)
			{
				tmpDate = tmpDate.AddDays(dayOfWeek);

				// Only Monday to Friday count; holidays are not taken into account. Friday plus 1
				// gives Monday.
				if (tmpDate.DayOfWeek != DayOfWeek.Saturday && tmpDate.DayOfWeek != DayOfWeek.Sunday)
					workingDays -= dayOfWeek;
			}
			return tmpDate;
		}

		public static int GetQuarter(this DateTime date)
		{
			if (date.Month >= 4 && date.Month <= 6) return 2;
			if (date.Month >= 7 && date.Month <= 9) return 3;
			if (date.Month >= 10 && date.Month <= 12) return 4;
			return 1;
		}
	}
}
