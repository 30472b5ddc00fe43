/*
 * Finds the element of a sequence whose projected key is smallest (MinBy) or largest (MaxBy),
 * reading the sequence once through a single enumerator. Each overload without a comparer passes
 * Comparer<TKey>.Default to the overload that takes one. An empty sequence throws
 * InvalidOperationException, and on equal keys the earliest element wins.
 */
using System;
using System.Collections.Generic;

namespace K3Daten
{

    // added Extension for min, max

    public static class MoreEnumerable
    {
        public static TSource MinBy<TSource, TKey>(this
            IEnumerable<TSource> source, Func<TSource, TKey> selector)
        {
            return MinBy(source, selector, Comparer<TKey>.Default);
        }

        public static TSource MinBy<TSource, TKey>(this
            IEnumerable<TSource> source, Func<TSource, TKey> selector,
                IComparer<TKey> comparer)
        {
            // The enumerator is driven by hand so that the first element can seed the running
            // minimum without a sentinel value, and the using block disposes it even when the
            // selector throws.
            using (IEnumerator<TSource> sourceIterator = source.GetEnumerator())
            {
                if (!sourceIterator.MoveNext())
                {
                    throw new InvalidOperationException("Sequence was empty");
                }
                TSource min = sourceIterator.Current;
                // The selector runs once per element, so each key is computed only once.
                TKey minKey = selector(min);

                while (sourceIterator.MoveNext())
                {
                    TSource candidate = sourceIterator.Current;
                    TKey candidateProjected = selector(candidate);
                    // The strict less-than keeps the earlier element on ties; for keys 3, 1, 1 the
                    // result is the second element.
                    if (comparer.Compare(candidateProjected, minKey) < 0)
                    {
                        min = candidate;
                        minKey = candidateProjected;
                    }
                }
                return min;
            }
        }

        public static TSource MaxBy<TSource, TKey>(this
            IEnumerable<TSource> source, Func<TSource, TKey> selector)
        {
            return MaxBy(source, selector, Comparer<TKey>.Default);
        }

        public static TSource MaxBy<TSource, TKey>(this
            IEnumerable<TSource> source, Func<TSource, TKey> selector,
                IComparer<TKey> comparer)
        {
            // The enumerator is driven the same way as in MinBy, with the first element as the
            // starting maximum.
            using (IEnumerator<TSource> sourceIterator = source.GetEnumerator())
            {
                if (!sourceIterator.MoveNext())
                {
                    throw new InvalidOperationException("Sequence was empty");
                }
                TSource max = sourceIterator.Current;
                TKey maxKey = selector(max);

                while (sourceIterator.MoveNext())
                {
                    TSource candidate = sourceIterator.Current;
                    TKey candidateProjected = selector(candidate);
                    // The strict greater-than keeps the earlier element on ties; for keys 2, 5, 5
                    // the result is the second element.
                    if (comparer.Compare(candidateProjected, maxKey) > 0)
                    {
                        max = candidate;
                        maxKey = candidateProjected;
                    }
                }
                return max;
            }
        }
    }
}
