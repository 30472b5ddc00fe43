/*
 * GZip-compresses a byte array and expands such an array back; each call builds its own memory
 * streams, so calls share no state.
 */
using System.IO;
using System.IO.Compression;

namespace K3Daten;

public static class Compress
{
    public static byte[] CompressBuffer(byte[] byteArray)
    {
        using (var ms = new MemoryStream())
        {
            using (var gzip = new GZipStream(ms, CompressionMode.Compress))
            {
                gzip.Write(byteArray, 0, byteArray.Length);
                // Closing the gzip stream first writes its final block; ToArray still works on the
                // closed MemoryStream.
                gzip.Close();
                return ms.ToArray();
            }
        }
    }

    public static byte[] DeCompressBuffer(byte[] byteArray)
    {
        using (var sourceMs = new MemoryStream(byteArray))
        {
            using (var destMs = new MemoryStream())
            {
                using (var gzip = new GZipStream(sourceMs, CompressionMode.Decompress))
                {
                    gzip.CopyTo(destMs);
                    return destMs.ToArray();
                }
            }
        }
    }
}
