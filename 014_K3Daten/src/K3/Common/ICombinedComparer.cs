using System.Collections.Generic;

namespace K3.Common
{
    /// <summary>
    /// Orders and equates objects by the same key.
    /// </summary>
    public interface ICombinedComparer<in T> : IComparer<T>, IEqualityComparer<T>
    {
    }
}
