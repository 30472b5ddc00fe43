using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace KursOrganizer.Common
{
    /// <summary>
    /// Objects to and from BinaryFormatter byte arrays (optionally GZip-compressed), as the blobs
    /// of the persistent classes keep them.
    /// </summary>
    public static class Tools
    {
        public static byte[] ToSerializedByteArray(this object value, bool useCompression)
        {
            if (value == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, value);
                byte[] bytes = ms.ToArray();
                return useCompression ? K3Daten.Compress.CompressBuffer(bytes) : bytes;
            }
        }

        /// <summary>
        /// The object kept in the bytes; compressed bytes (GZip header) are unpacked first.
        /// Throws if the bytes hold no T.
        /// </summary>
        public static T BinaryDeserializeByteArray<T>(this byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                throw new ArgumentNullException(nameof(bytes));
            if (bytes.Length > 2 && bytes[0] == 0x1F && bytes[1] == 0x8B)
                bytes = K3Daten.Compress.DeCompressBuffer(bytes);
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                return (T)new BinaryFormatter().Deserialize(ms);
            }
        }

        /// <summary>
        /// Like BinaryDeserializeByteArray, but default(T) for missing or unreadable bytes.
        /// </summary>
        public static T BinaryDeserializeByteArrayOrDefault<T>(this byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return default(T);
            try
            {
                return BinaryDeserializeByteArray<T>(bytes);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}
