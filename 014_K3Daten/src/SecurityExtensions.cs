using System;
using System.Security.Cryptography;
using System.Text;
using DevExpress.Xpo.Metadata;
using System.IO;


namespace K3Daten
{
    /// <summary>
    /// K3Lite binary security logic layer.
    /// </summary>
    public class EncryptedValueConverter : ValueConverter
    {
        /// <summary>
        /// XPO calls this when reading from the database; non-string or empty stored values come
        /// back as null rather than as an empty string.
        /// </summary>
        public override object ConvertFromStorageType(object value)
        {
            //Used for the readable data
            if (!(value is string) || System.String.IsNullOrEmpty(value.ToString()))
            {
                return null;
            }
            else
                return Crypto.DecryptStringAES(value.ToString(), "ENCRYPTION_SECRET_PLACEHOLDER");
        }

        /// <summary>
        /// XPO calls this when writing; null, empty or non-string values are stored as null,
        /// because EncryptStringAES throws on empty input.
        /// </summary>
        public override object ConvertToStorageType(object value)
        {
            //Used for the writeable data
            if (!(value is string) || System.String.IsNullOrEmpty(value.ToString()))
            {
                return null;
            }
            else
                return Crypto.EncryptStringAES(value.ToString(), "ENCRYPTION_SECRET_PLACEHOLDER");
        }

        /// <summary>
        /// Tells XPO that the encrypted column holds Base64 text.
        /// </summary>
        public override Type StorageType
        {
            get { return typeof(string); }
        }
    }


    public class Crypto
    {


        /// <summary>
        /// Fixed salt shared by every method here, so the derived key depends only on the secret;
        /// changing the salt makes existing stored values unreadable.
        /// </summary>
        private static readonly byte[] _salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
      
        /// <summary>
        /// Static key source for GetAesAlg; each GetBytes call on it moves the derivation forward,
        /// so it must only be read once.
        /// </summary>
        private static Rfc2898DeriveBytes key = new Rfc2898DeriveBytes("KEY_PASSWORD_PLACEHOLDER", _salt);
        /// <summary>
        /// Uses the key from GetAesAlg and ignores sharedSecret apart from the empty check, so its
        /// output decrypts only with that same key and not through DecryptStringAES.
        /// </summary>
        public static string EncryptStringAESOld(string plainText, string sharedSecret)
        {
            if (string.IsNullOrEmpty(plainText))
                throw new ArgumentNullException("plainText");
            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");

           
            string outStr = null;                       // Encrypted string to return

            try
            {
                // Use the shared key with a fresh IV for every encryption.
                RijndaelManaged aesAlg = new RijndaelManaged();
                aesAlg.Key = GetAesAlg().Key;
                // A fresh IV per call means encrypting the same text twice gives two different
                // results.
                aesAlg.GenerateIV();

                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);



                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {

                    // prepend the IV
                    msEncrypt.Write(BitConverter.GetBytes(aesAlg.IV.Length), 0, sizeof(int));
                    msEncrypt.Write(aesAlg.IV, 0, aesAlg.IV.Length);


                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }
                    }

                    // Layout: 4-byte little-endian IV length, then the IV, then the ciphertext,
                    // all Base64 encoded; ReadByteArray expects exactly this prefix.
                    outStr = Convert.ToBase64String(msEncrypt.ToArray());
                }
            }
            finally
            {

            }


            // Return the encrypted bytes from the memory stream.
            return outStr;
        }

        private static RijndaelManaged _aesAlg;

        /// <summary>
        /// Created once and cached; the key is derived on first use only, because a second GetBytes
        /// call on the same source would return different bytes.
        /// </summary>
        private static RijndaelManaged GetAesAlg()
        {   
            if(_aesAlg == null)
            {
                _aesAlg = new RijndaelManaged();
                // KeySize is in bits; with the default of 256 this takes 32 bytes.
                _aesAlg.Key = key.GetBytes(_aesAlg.KeySize / 8);
            }
            

            return _aesAlg;
        }



/// <summary>
/// Used by EncryptedValueConverter; the key is derived from sharedSecret and the fixed salt on
/// every call, so the same secret always gives the same key.
/// </summary>
public static string EncryptStringAES(string plainText, string sharedSecret)
        {
            if (string.IsNullOrEmpty(plainText))
                throw new ArgumentNullException("plainText");
            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");


            string outStr = null;                       // Encrypted string to return
            RijndaelManaged aesAlg = null;              // RijndaelManaged object used to encrypt the data.

            try
            {
                // generate the key from the shared secret and the salt
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, _salt);

                // Create a RijndaelManaged object
                aesAlg = new RijndaelManaged();
                // A new RijndaelManaged already holds a random IV, and that IV is the one written
                // into the prefix below.
                aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);


                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);



                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {

                    // prepend the IV
                    msEncrypt.Write(BitConverter.GetBytes(aesAlg.IV.Length), 0, sizeof(int));
                    msEncrypt.Write(aesAlg.IV, 0, aesAlg.IV.Length);


                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }
                    }

                    // Same layout as EncryptStringAESOld: length prefix, IV, ciphertext.
                    outStr = Convert.ToBase64String(msEncrypt.ToArray());
                }
            }
            finally
            {

            }


            // Return the encrypted bytes from the memory stream.
            return outStr;
        }

    
        /// <summary>
        /// Decrypt a crypted string encrypted with the EncryptString function.
        /// Will throw an exception if the sharedSecret is wrong.
        /// </summary>
        /// <param name="cipherText">String to decrypt</param>
        /// <param name="sharedSecret">Secret used to decrypt</param>
        /// <returns></returns>
        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {

           
            // Empty input gives an empty string here, while IsEncryptedStringAES would throw on
            // it.
            if (string.IsNullOrEmpty(cipherText))
                return string.Empty;

            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");

            // Declare the RijndaelManaged object
            // used to decrypt the data.
            RijndaelManaged aesAlg = null;

            // Declare the string used to hold
            // the decrypted text.
            string plaintext = null;

            // Input that does not decrypt with this secret comes back as null instead of throwing,
            // so unencrypted legacy values read as null, not as the raw text.
            if (!IsEncryptedStringAES(cipherText, sharedSecret))
                return plaintext;

            try
            {
                // generate the key from the shared secret and the salt
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, _salt);

                
                // Create the streams used for decryption.                
                byte[] bytes = Convert.FromBase64String(cipherText);

                using (MemoryStream msDecrypt = new MemoryStream(bytes))
                {
                    // Create a RijndaelManaged object
                    // with the specified key and IV.
                    aesAlg = new RijndaelManaged();
                    aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                    // Reads the length and the IV from the start of the stream, which leaves the
                    // stream at the first ciphertext byte for the CryptoStream.
                    aesAlg.IV = ReadByteArray(msDecrypt);


                    // Create a decrytor to perform the stream transform.
                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);


                    
                        

                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    using (StreamReader srDecrypt = new StreamReader(csDecrypt))

                        // Read the decrypted bytes from the decrypting stream
                        // and place them in a string.
                        plaintext = srDecrypt.ReadToEnd();

                   
                }
            }

            finally
            {
                // Clear the RijndaelManaged object.
                if (aesAlg != null)
                    aesAlg.Clear();
            }
            return plaintext;

        }

        /// <summary>
        /// Read a byte array from the beginning of the current
        /// stream.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        static byte[] ReadByteArray(Stream s)
        {

            // The length prefix is an Int32 in machine byte order, matching BitConverter.GetBytes
            // on the writing side.
            byte[] lenBytes = new byte[4];
            if (s.Read(lenBytes, 0, 4) != 4)
            {
                throw new SystemException("Stream did not contain properly formatted byte array");
            }

            // The length comes from the data unchecked; a negative value makes the array
            // allocation throw, and IsEncryptedStringAES turns that into false.
            byte[] buffer = new byte[BitConverter.ToInt32(lenBytes, 0)];
            if (s.Read(buffer, 0, buffer.Length) != buffer.Length)
            {
                throw new SystemException("Did not read byte array properly");
            }

            return buffer;

        }

        /// <summary>
        /// Not called by any method shown here.
        /// </summary>
        private static bool checkReadByteArray(Stream s)
        {

            byte[] lenBytes = new byte[4];
            if (s.Read(lenBytes, 0, 4) != 4)
            {
                return false;
            }
            else
            {

                byte[] buffer = new byte[BitConverter.ToInt32(lenBytes, 0)];
                if (s.Read(buffer, 0, buffer.Length) != buffer.Length)
                {
                    return false;
                }
                else
                    return true;
            }


        }

        /// <summary>
        /// Checks if a string is a crypted string encrypted with the EncryptString function.
        /// </summary>
        /// <param name="cipherText">The string to check</param>
        /// <param name="sharedSecret">The shared secret</param>
        /// <returns>Tru is the text is encrypted. Otherwise: False</returns>
        public static bool IsEncryptedStringAES(string cipherText, string sharedSecret)
        {
            // Unlike DecryptStringAES, empty input throws here instead of returning a result.
            if (string.IsNullOrEmpty(cipherText))
                throw new ArgumentNullException("cipherText");

            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");

            // Declare the RijndaelManaged object
            // used to decrypt the data.
            RijndaelManaged aesAlg = null;

            // Declare the string used to hold
            // the decrypted text.
            string plaintext = null;

            try
            {
                // generate the key from the shared secret and the salt
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, _salt);

                // Create the streams used for decryption.                
                byte[] bytes = Convert.FromBase64String(cipherText);

                using (MemoryStream msDecrypt = new MemoryStream(bytes))
                {
                    // Create a RijndaelManaged object
                    // with the specified key and IV.
                    aesAlg = new RijndaelManaged();
                    aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                    aesAlg.IV = ReadByteArray(msDecrypt);


                    // Create a decrytor to perform the stream transform.
                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                    // Decryption is run in full, so a wrong key or padding error, bad Base64 or a
                    // short prefix all end up in the catch below.
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    using (StreamReader srDecrypt = new StreamReader(csDecrypt))

                        // Read the decrypted bytes from the decrypting stream
                        // and place them in a string.
                        plaintext = srDecrypt.ReadToEnd();
                }
            }
            catch
            {
                // If this fails, then it's not encrypted
                return false;
            }
            finally
            {
                // Clear the RijndaelManaged object.
                if (aesAlg != null)
                    aesAlg.Clear();
            }
            // True only means the data decrypted with valid padding; the plaintext is read and
            // then discarded.
            return true;

        }



  
    }
}
