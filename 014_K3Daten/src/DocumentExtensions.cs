/*
 * Turns the document content stored on centralStorageEngine and centralGeneratedDocuments records
 * back into usable bytes and streams, and provides file and PDF helpers around that. The record's
 * doc array is decompressed first, with the local Decompress or with streamHelper.Decompress, and
 * then deserialized by a BinaryFormatter that uses a StoredDataBinder built for MemoryStream. The
 * result is the raw document stream. ConvertDocToDocBytes and its variant write that content back
 * into docBytes, compressed with Compress.CompressBuffer, and save the record. The file helpers
 * move whole files to and from byte arrays, optionally compressed, and PdfHasContent checks
 * whether a PDF yields any text.
 */
using DevExpress.Xpo;
using DevExpress.XtraRichEdit;
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace K3Daten
{
    /// <summary>
    /// Functions for adding in documents
    /// </summary>
    public static class DocumentExtensions
    {
        #region convert doc to docbytes
        /// <summary>
        /// Copies ms into a newly created file in 1024-byte chunks, starting from the stream's
        /// current Position, so the caller must rewind ms first to get the whole content. Any
        /// exception is discarded and nothing is reported, so the caller cannot tell whether the
        /// file was written.
        /// </summary>
        public static void ConvertMemoryStreamToFileStream_1(MemoryStream ms, string newFilePath)
        {
            try
            {
                using (FileStream newStream = File.Create(newFilePath))
                {
                    byte[] bytes = new byte[1024];
                    int readAmount;
                    while ((readAmount = ms.Read(bytes, 0, 1024)) > 0)
                    {
                        newStream.Write(bytes, 0, readAmount);
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
        #region xpo object document ToByte
        /// <summary>
        /// Unwraps eng.doc in three steps: gzip decompression, then deserialization to a
        /// MemoryStream, then recompression with Compress.CompressBuffer into eng.docBytes. The
        /// record is persisted with Save before it is returned, so eng.doc must already hold the
        /// gzip-wrapped serialized stream.
        /// </summary>
        public static centralStorageEngine ConvertDocToDocBytes(this centralStorageEngine eng)
        {
            var formatter = new BinaryFormatter();
            formatter.Binder = new StoredDataBinder(typeof(MemoryStream));
            using (var memStream = new MemoryStream(eng.doc))
            {
                using (MemoryStream ms = (MemoryStream)formatter.Deserialize(new MemoryStream(Decompress(memStream))))
                {
                    var after = ms.ToArray();
                    var compressed = Compress.CompressBuffer(after);
                    eng.docBytes = compressed;
                    eng.Save();
                }
            }
            return eng;
        }

        /// <summary>
        /// Same conversion as ConvertDocToDocBytes, but for records whose doc holds the serialized
        /// MemoryStream with no gzip layer; the stored docBytes result is still compressed.
        /// </summary>
        public static centralStorageEngine ConvertDocToDocBytesWithoutCompress(this centralStorageEngine eng)
        {
            var formatter = new BinaryFormatter();
            formatter.Binder = new StoredDataBinder(typeof(MemoryStream));

            using (var memStream = new MemoryStream(eng.doc) { Position = 0 })
            {
                using (MemoryStream ms = (MemoryStream)formatter.Deserialize(memStream))
                {
                    var after = ms.ToArray();
                    var compressed = Compress.CompressBuffer(after);
                    eng.docBytes = compressed;
                    eng.Save();
                }
            }

            return eng;
        }

        /// <summary>
        /// Decompresses gzip data by sizing the buffer from the gzip trailer, whose last four bytes
        /// hold the uncompressed length. The stream must be seekable, because it is read at the end
        /// and then rewound to 0 before the gzip reader starts.
        /// </summary>
        public static byte[] Decompress(Stream compressedStream)
        {
            byte[] dataBytes = null;
            using (var gzip = new GZipStream(compressedStream, CompressionMode.Decompress))
            {
                byte[] lengthBytes = new byte[4];
                compressedStream.Position = (int)compressedStream.Length - 4;
                compressedStream.Read(lengthBytes, 0, 4);

                compressedStream.Position = 0;

                // BitConverter uses the machine's byte order, which matches the little-endian gzip
                // trailer on little-endian hosts.
                int length = BitConverter.ToInt32(lengthBytes, 0);

                // The extra 100 bytes let every 100-byte Read request fit: for a length of 250 the
                // buffer is 350, reads land at offsets 0, 100 and 200, and the final call at
                // offset 250 still has room and returns 0. The returned array keeps those 100
                // trailing zero bytes, which the BinaryFormatter callers do not read.
                dataBytes = new byte[length + 100];
                int offset = 0;
                int total = 0;
                while (true)
                {
                    int bytesRead = gzip.Read(dataBytes, offset, 100);
                    if (bytesRead == 0)
                        break; // The end of the stream.
                    offset += bytesRead;
                    total += bytesRead;
                }
                gzip.Close();
                gzip.Dispose();
            }
            return dataBytes;
        }
        #endregion
        #region IO functions
        /// <summary>
        /// Reads the whole file into memory and compresses it with Compress.CompressBuffer;
        /// ConvertCompressedArrayToFile reverses this.
        /// </summary>
        public static byte[] ConvertFileToCompressedArray(string filePath)
        {
            var array = ConvertToByteArray(filePath);

            return Compress.CompressBuffer(array);
        }

        /// <summary>
        /// Decompresses with Compress.DeCompressBuffer and writes the result to a new file. Only
        /// file errors inside the try are turned into a false result; a failure while decompressing
        /// is thrown to the caller.
        /// </summary>
        public static bool ConvertCompressedArrayToFile(string filePath, byte[] byteArray)
        {
            var uncompressed = Compress.DeCompressBuffer(byteArray);
            var ms = ConvertByteArrayToMemoryStream(uncompressed);
            try
            {
                using (FileStream newStream = File.Create(filePath))
                {
                    byte[] bytes = new byte[1024];
                    int readAmount;
                    while ((readAmount = ms.Read(bytes, 0, 1024)) > 0)
                    {
                        newStream.Write(bytes, 0, readAmount);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public static MemoryStream ConvertByteArrayToMemoryStream(byte[] data)
        {
            return new MemoryStream(data); //MemoryStream object 
        }
        /// <summary>
        /// Reads the file twice: the first pass only counts bytes in 2048-byte blocks to size the
        /// array, then the stream is rewound and the content is read into that array with a single
        /// Read call.
        /// </summary>
        public static byte[] ConvertToByteArrayChunked(string filePath)
        {
            int totalBytes = 0;
            byte[] binaryData;
            byte[] buffer = new byte[2048];
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                int bytesRead;
                while ((bytesRead = fs.Read(buffer, 0, buffer.Length)) > 0)
                    totalBytes += bytesRead;

                binaryData = new byte[totalBytes];
                fs.Seek(0, SeekOrigin.Begin);
                fs.Read(binaryData, 0, totalBytes);

            }
            return binaryData;
        }
        /// <summary>
        /// BinaryWriter.Write(byte[]) writes the bytes with no length prefix, so the file holds
        /// exactly the array's content.
        /// </summary>
        public static void SaveByteArrayToFileWithBinaryWriter(Byte[] data, string filePath)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(filePath)))
            {
                writer.Write(data);
            }
        }
        public static byte[] ConvertToByteArray(string filePath)
        {
            // Open file for reading
            byte[] fileData = File.ReadAllBytes(filePath);

            return fileData;
        }
        #endregion

        public static Boolean SaveDocToSuperior(this centralGeneratedDocuments docToSave)
        {
            return true;
        }

        /// <summary>
        /// Return the zipped byte structure of the document
        /// </summary>
        /// <param name="docToSave"></param>
        /// <returns></returns>
        public static byte[] GetBytes(this centralGeneratedDocuments docToSave)
        {
            // The ToLower check makes the test case-insensitive, so an extension of "PDF" or
            // ".pdf" returns null. Any other extension returns streamHelper.Decompress output,
            // which is still the serialized stream and is not passed through the formatter.
            if (!docToSave.docExt.ToLower().Contains("pdf"))
            {
                using (RichEditDocumentServer srcDoc = new RichEditDocumentServer())
                {
                    using (RichEditDocumentServer srcDocRTF = new RichEditDocumentServer())
                    {
                        IFormatter formatter = new BinaryFormatter();
                        using (MemoryStream memStream = new MemoryStream(docToSave.doc))
                        {
                            return streamHelper.Decompress(memStream);
                        }

                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the deserialized document stream rewound to 0. A null record or a pdf extension
        /// gives an empty stream instead. The caller owns and disposes the returned stream.
        /// </summary>
        public static MemoryStream GetMemoryStreamDocX(this centralGeneratedDocuments docToSave)
        {
            if (docToSave == null) return new MemoryStream();
            if (!docToSave.docExt.ToLower().Contains("pdf"))
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new StoredDataBinder(typeof(MemoryStream));
                MemoryStream memStream = new MemoryStream(docToSave.doc);
                MemoryStream decompressed = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(memStream)));
                decompressed.Position = 0;

                return decompressed;

            }
            return new MemoryStream();
        }
        /// <summary>
        /// Same unwrapping as GetMemoryStreamDocX, but without the pdf check, so every extension is
        /// deserialized.
        /// </summary>
        public static MemoryStream GetMemoryStream(this centralGeneratedDocuments docToSave)
        {
            if (docToSave == null) return new MemoryStream();
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new StoredDataBinder(typeof(MemoryStream));
            MemoryStream memStream = new MemoryStream(docToSave.doc);
            MemoryStream decompressed = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(memStream)));
            decompressed.Position = 0;
            return decompressed;
        }
        /// <summary>
        /// Returns the unwrapped document as an array, or null for a null record or a pdf
        /// extension; ToArray copies the whole buffer regardless of Position.
        /// </summary>
        public static byte[] GetBytesFromDocX(this centralGeneratedDocuments docToSave)
        {
            if (docToSave == null) return null;
            if (!docToSave.docExt.ToLower().Contains("pdf"))
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new StoredDataBinder(typeof(MemoryStream));
                MemoryStream memStream = new MemoryStream(docToSave.doc);
                MemoryStream decompressed = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(memStream)));
                decompressed.Position = 0;
                return decompressed.ToArray();
            }
            return null;
        }
        /// <summary>
        /// Same as GetBytesFromDocX without the pdf check.
        /// </summary>
        public static byte[] GetBytesFromDoc(this centralGeneratedDocuments docToSave)
        {
            if (docToSave == null) return null;
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new StoredDataBinder(typeof(MemoryStream));
            MemoryStream memStream = new MemoryStream(docToSave.doc);
            MemoryStream decompressed = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(memStream)));
            decompressed.Position = 0;
            return decompressed.ToArray();
        }
        /// <summary>
        /// Overload for centralStorageEngine with the same rules as the centralGeneratedDocuments
        /// version: empty stream for null or pdf, otherwise the deserialized stream rewound to 0.
        /// </summary>
        public static MemoryStream GetMemoryStreamDocX(this centralStorageEngine docToSave)
        {
            if (docToSave == null) return new MemoryStream();
            if (!docToSave.docExt.ToLower().Contains("pdf"))
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new StoredDataBinder(typeof(MemoryStream));
                MemoryStream memStream = new MemoryStream(docToSave.doc);
                MemoryStream decompressed = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(memStream)));
                decompressed.Position = 0;
                return decompressed;
            }
            return new MemoryStream();
        }
        /// <summary>
        /// Tolerant version of GetMemoryStreamDocX that accepts three stored layouts after
        /// decompression: a serialized MemoryStream, a serialized byte array, or plain bytes. If
        /// decompression itself fails, the outer catch returns an empty stream.
        /// </summary>
        public static MemoryStream GetMemoryStreamDocXNew(this centralStorageEngine docToSave)
        {
            if (docToSave == null) return new MemoryStream();
            if (!docToSave.docExt.ToLower().Contains("pdf"))
            {
                try
                {
                    using (MemoryStream memStreamOuter = new MemoryStream(docToSave.doc))
                    {
                        byte[] decompressedBytes = streamHelper.Decompress(memStreamOuter);
                        MemoryStream resultStream;

                        try
                        {
                            IFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new StoredDataBinder(typeof(MemoryStream));
                            using (MemoryStream memStreamInner = new MemoryStream(decompressedBytes))
                            {
                                // If deserialization throws, or yields neither a MemoryStream nor
                                // a byte array, the decompressed bytes are treated as the document
                                // itself.
                                object deserialized = formatter.Deserialize(memStreamInner);

                                if (deserialized is MemoryStream ms)
                                {
                                    resultStream = ms;
                                }
                                else if (deserialized is byte[] bytes)
                                {
                                    resultStream = new MemoryStream(bytes);
                                }
                                else
                                {
                                    resultStream = new MemoryStream(decompressedBytes);
                                }
                            }
                        }
                        catch
                        {
                            resultStream = new MemoryStream(decompressedBytes);
                        }

                        // resultStream never refers to the streams being disposed by the using
                        // blocks, so it stays usable after this method returns.
                        resultStream.Position = 0;
                        return resultStream;
                    }
                }
                catch
                {
                    return new MemoryStream();
                }
            }
            return new MemoryStream();
        }

        public static MemoryStream GetMemoryStream(this centralStorageEngine docToSave)
        {
            if (docToSave == null) return new MemoryStream();
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new StoredDataBinder(typeof(MemoryStream));
            MemoryStream memStream = new MemoryStream(docToSave.doc);
            MemoryStream decompressed = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(memStream)));

            decompressed.Position = 0;
            return decompressed;
        }
        /// <summary>
        /// Writes the deserialized document to a file named DocName in the documents folder under
        /// streamHelper.AssemblyDirectory. It returns that path, or an empty string for a null
        /// record.
        /// </summary>
        public static string GetFilePath(this centralGeneratedDocuments docToSave)
        {
            if (docToSave == null) return string.Empty;
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new StoredDataBinder(typeof(MemoryStream));
            using (MemoryStream memStream = new MemoryStream(docToSave.doc))
            {
                using (MemoryStream decompressed = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(memStream))))
                {
                    string path = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "documents"), docToSave.DocName);
                    // This is the streamHelper copy routine, not the one defined at the top of
                    // this class.
                    streamHelper.ConvertMemoryStreamToFileStream_1(decompressed, path);
                    decompressed.Position = 0;
                    return path;
                }
            }
        }

        /// <summary>
        /// Returns true only when the file loads and PdfDocumentProcessor extracts non-empty text.
        /// A missing path, a load error, or pages with no extractable text all give false.
        /// </summary>
        public static bool PdfHasContent(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) return false;

            try
            {
                using (DevExpress.Pdf.PdfDocumentProcessor processor = new DevExpress.Pdf.PdfDocumentProcessor())
                {
                    processor.LoadDocument(filePath);
                    return !string.IsNullOrEmpty(processor.Text);
                }
            }
            catch { }
            return false; // could not read pdf
        }

        /// <summary>
        /// The stream is rewound before loading, so a non-seekable stream throws on Position; that
        /// error is caught and gives false. The caller keeps ownership of the stream, which is not
        /// disposed here.
        /// </summary>
        public static bool PdfHasContent(Stream stream)
        {
            if (stream == null) return false;

            try
            {
                using (DevExpress.Pdf.PdfDocumentProcessor processor = new DevExpress.Pdf.PdfDocumentProcessor())
                {
                    stream.Position = 0;
                    processor.LoadDocument(stream);
                    return !string.IsNullOrEmpty(processor.Text);
                }
            }
            catch { }
            return false; // could not read pdf
        }
    }
}
