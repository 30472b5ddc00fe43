using System;
using System.Collections.Generic;
using KursOrganizer.Common;

namespace MITETOR.Common
{
    /// <summary>
    /// Named values kept together in one byte array (BinaryFormatter), e.g. in a centralStorageEngine blob.
    /// </summary>
    [Serializable]
    public class GenericStorage
    {
        private readonly Dictionary<string, object> _values;

        public GenericStorage()
        {
            _values = new Dictionary<string, object>();
        }

        /// <summary>
        /// The values kept in the bytes; none for missing or unreadable bytes.
        /// </summary>
        public GenericStorage(byte[] serializedData)
        {
            _values = serializedData.BinaryDeserializeByteArrayOrDefault<Dictionary<string, object>>() ?? new Dictionary<string, object>();
        }

        public object this[string key]
        {
            get => _values.TryGetValue(key, out object value) ? value : null;
            set => _values[key] = value;
        }

        /// <summary>
        /// The value under the key, where there is one of type T.
        /// </summary>
        public bool TryGet<T>(string key, out T value)
        {
            if (_values.TryGetValue(key, out object stored) && stored is T typed)
            {
                value = typed;
                return true;
            }
            value = default(T);
            return false;
        }

        public byte[] ToByteArray() => _values.ToSerializedByteArray(false);
    }
}
