using System;
using System.Collections.Generic;
using System.Linq;

namespace MITETOR
{
    /// <summary>
    /// Sequence and date helpers of the marketing tool.
    /// </summary>
    public static class MarketingToolExtensions
    {
        /// <summary>
        /// The sequence as a List: the list itself where it is one, else a new list; null stays null.
        /// </summary>
        public static List<T> EnsureList<T>(this IEnumerable<T> source)
        {
            if (source == null)
                return null;
            return source as List<T> ?? source.ToList();
        }

        /// <summary>
        /// The selector's results for the items that are not null, without null, empty or white-space results.
        /// </summary>
        public static IEnumerable<string> SelectNotNullOrWhiteSpace<TSource>(this IEnumerable<TSource> source, Func<TSource, string> selector)
        {
            return source.SelectNotNull(selector).Where(s => !string.IsNullOrWhiteSpace(s));
        }

        /// <summary>
        /// The selector's results for the items that pass the filter.
        /// </summary>
        public static IEnumerable<TResult> WhereSelect<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, bool> filter, Func<TSource, TResult> selector)
        {
            return source.Where(filter).Select(selector);
        }

        /// <summary>
        /// 23:59:59 of the day that lies the given number of days from the date, e.g. To235959(-1) is the last
        /// second before the date's day.
        /// </summary>
        public static DateTime To235959(this DateTime date, int days)
        {
            return date.Date.AddDays(days + 1).AddSeconds(-1);
        }

        /// <summary>
        /// Whether the collection holds the item; false for no collection.
        /// </summary>
        public static bool IsContainedIn<T>(this T item, IEnumerable<T> collection)
        {
            return collection?.Contains(item) == true;
        }
    }
}
