/*
 * Adds a list extension that appends each item of a sequence in enumeration order.
 */
using System.Collections.Generic;
namespace DevExpress.DataProcessing {
    public static class EnumerableHelper {
        public static void AddRange<T>(this IList<T> list, IEnumerable<T> itemsToAdd) {
            foreach(var item in itemsToAdd)
                list.Add(item);
        }
    }
}
