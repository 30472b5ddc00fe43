/*
 * Encrypts strings with AES: Encrypt turns UTF-8 text into Base64 of a fresh random IV followed by
 * the cipher text, and Decrypt splits the IV off again and reverses the steps. Both hash the key
 * text with SHA-256 in DeriveKey, which gives a 32-byte key, so the same key text must be passed
 * to both.
 */
using System.IO;
using System.Security.Cryptography;

namespace System.Text.Json.Serialization.Encryption
{
    /// <summary>
    /// Encrypts a text with AES under a key text (the key is the SHA-256 of the key text); the
    /// result is Base64 of a random IV followed by the cipher text.
    /// </summary>
    public static class AesStringEncryption
    {
        public static string Encrypt(string plainText, string key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = DeriveKey(key);
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    // The IV goes in front unencrypted so that Decrypt can read it back; e.g. a
                    // 5-byte text gives 16 bytes of IV plus 16 bytes of padded cipher text, which
                    // is 44 Base64 characters.
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(plainText);
                        cs.Write(plain, 0, plain.Length);
                    }
                    // ToArray is called after the CryptoStream's using block, whose disposal
                    // writes the final padded block; called earlier, the data would be incomplete.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public static string Decrypt(string cipherText, string key)
        {
            byte[] all = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = DeriveKey(key);
                // BlockSize is in bits, 128 for AES, so the IV is 16 bytes; input shorter than
                // that makes Array.Copy throw.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(all, iv, iv.Length);
                aes.IV = iv;
                using (MemoryStream ms = new MemoryStream(all, iv.Length, all.Length - iv.Length))
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (StreamReader reader = new StreamReader(cs, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        private static byte[] DeriveKey(string key)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
        }
    }
}
