using System;
using System.Collections.Generic;

namespace MITETOR.Common
{
    /// <summary>
    /// A comparer and equality comparer made of two functions: the comparison (0 means equal) and the hash.
    /// </summary>
    public class GenericComparer<T> : IComparer<T>, IEqualityComparer<T>
    {
        private readonly Func<T, T, int> _compare;
        private readonly Func<T, int> _getHashCode;

        public GenericComparer(Func<T, T, int> compare, Func<T, int> getHashCode)
        {
            _compare = compare ?? throw new ArgumentNullException(nameof(compare));
            _getHashCode = getHashCode ?? throw new ArgumentNullException(nameof(getHashCode));
        }

        public int Compare(T x, T y) => _compare(x, y);

        public bool Equals(T x, T y) => _compare(x, y) == 0;

        public int GetHashCode(T obj) => _getHashCode(obj);
    }
}
