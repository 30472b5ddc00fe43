using System;
using System.Collections.Generic;
using System.Linq;

namespace K3.Common
{
    /// <summary>
    /// Something that knows whether it was changed since its changes were last accepted.
    /// </summary>
    public interface IDirtyTracker
    {
        bool IsDirty { get; }
        void AcceptChanges();
        void RejectChanges();
    }

    /// <summary>
    /// A value together with its last accepted value.
    /// </summary>
    [Serializable]
    public class DirtyTracker<T> : IDirtyTracker
    {
        private T _value;
        private T _acceptedValue;

        public DirtyTracker()
        {
        }

        public DirtyTracker(T value)
        {
            _value = value;
            _acceptedValue = value;
        }

        public T Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public bool IsDirty => !EqualityComparer<T>.Default.Equals(_value, _acceptedValue);

        public void AcceptChanges()
        {
            _acceptedValue = _value;
        }

        public void RejectChanges()
        {
            _value = _acceptedValue;
        }
    }

    /// <summary>
    /// A list of strings together with its last accepted content.
    /// </summary>
    [Serializable]
    public class StringListDirtyTracker : IDirtyTracker
    {
        private readonly List<string> _value = new List<string>();
        private List<string> _acceptedValue = new List<string>();
        private readonly bool _ignoreCase;
        private readonly bool _ignoreOrder;

        private StringListDirtyTracker(bool ignoreCase, bool ignoreOrder)
        {
            _ignoreCase = ignoreCase;
            _ignoreOrder = ignoreOrder;
        }

        /// <summary>
        /// A tracker whose list counts as changed when an entry differs in case or position.
        /// </summary>
        public static StringListDirtyTracker CreateCaseSensitiveOrderAware()
        {
            return new StringListDirtyTracker(false, false);
        }

        /// <summary>
        /// The list itself; edit it in place.
        /// </summary>
        public IList<string> Value => _value;

        public bool IsDirty
        {
            get
            {
                StringComparer comparer = _ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;
                if (_ignoreOrder)
                    return !_value.OrderBy(s => s, comparer).SequenceEqual(_acceptedValue.OrderBy(s => s, comparer), comparer);
                return !_value.SequenceEqual(_acceptedValue, comparer);
            }
        }

        public void AcceptChanges()
        {
            _acceptedValue = new List<string>(_value);
        }

        public void RejectChanges()
        {
            _value.Clear();
            _value.AddRange(_acceptedValue);
        }
    }
}
