using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MITETOR
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The sequence as a list: the list itself where it is one (unless reuseList is false), else a new list;
        /// for null an empty list (nullAsEmpty) or null.
        /// </summary>
        public static IList<T> EnsureIList<T>(this IEnumerable<T> source, bool nullAsEmpty = false, bool reuseList = true)
        {
            if (source == null)
                return nullAsEmpty ? new List<T>() : null;
            if (reuseList && source is IList<T> list)
                return list;
            return source.ToList();
        }

        /// <summary>
        /// The sequence as a read-only list: the list itself where it is one, else a new list; null stays null.
        /// </summary>
        public static IReadOnlyList<T> EnsureIReadOnlyList<T>(this IEnumerable<T> source)
        {
            if (source == null)
                return null;
            if (source is IReadOnlyList<T> list)
                return list;
            return source.ToList();
        }

        /// <summary>
        /// The selector's results for the items that are not null; with forceCheckNullAfterSelect
        /// null results are left out too.
        /// </summary>
        public static IEnumerable<TResult> SelectNotNull<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector, bool forceCheckNullAfterSelect = false)
        {
            if (source == null)
                yield break;
            foreach (TSource item in source)
            {
                if (item == null)
                    continue;
                TResult result = selector(item);
                if (forceCheckNullAfterSelect && result == null)
                    continue;
                yield return result;
            }
        }

        /// <summary>
        /// The attribute of the given type on the enum member, or null.
        /// </summary>
        public static TAttribute GetEnumMemberAttribute<TEnum, TAttribute>(this TEnum value)
            where TEnum : struct
            where TAttribute : Attribute
        {
            FieldInfo field = typeof(TEnum).GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            return field?.GetCustomAttribute<TAttribute>(false);
        }
    }
}
