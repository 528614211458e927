using System.IO;
using System.Security.Cryptography;

namespace Calviren
{
    /// <summary>
    /// Provides convenience methods surrounding AES encryption.
    /// </summary>
    public static class CryptoUtility
    {
        /// <summary>
        /// Encrypts an arbitrary string into bytes using the parameters specified by an AES cryptographic service provider.
        /// </summary>
        public static byte[] EncryptToBytes(string plainText, Aes aes)
        {
            if (aes == null)
            {
                throw new System.ArgumentNullException("aes");
            }

            // Check arguments.
            if (string.IsNullOrWhiteSpace(plainText))
            {
                // Whitespace-only text is rejected too, not just null or empty.
                throw new System.ArgumentException("Text to encrypt was null or empty.", "plainText");
            }

            // Create an encryptor to perform the stream transform.
            using (var encryptor = aes.CreateEncryptor(aes.Key, aes.IV)) {
                // Create the streams used for encryption.
                using (var memoryStream = new MemoryStream()) {
                    using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write)) {
                        // Both sides use the default StreamWriter/StreamReader encoding; changing
                        // one requires changing the other.
                        using (var streamWriter = new StreamWriter(cryptoStream)) {
                            streamWriter.Write(plainText);
                        }
                    }
                    // Read only after the writer and CryptoStream are disposed, since disposing
                    // flushes the final padded block. ToArray still works even though closing the
                    // CryptoStream also closed this stream.
                    return memoryStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Decrypts a string of AES-encrypted bytes with the specified setting, key, and initialization vector.
        /// </summary>
        public static string DecryptFromBytes(byte[] cipherText, byte[] key, byte[] iv)
        {
            // Check arguments.
            if (cipherText == null || cipherText.Length <= 0)
            {
                throw new System.ArgumentException("Text to decrypt was empty.", "cipherText");
            }
            if (key == null || key.Length <= 0)
            {
                throw new System.ArgumentException("Key was empty.", "key");
            }
            if (iv == null || iv.Length <= 0)
            {
                throw new System.ArgumentException("IV was empty.", "iv");
            }

            // Declare the string used to hold the decrypted text.
            string plaintext = null;

            // Only the key and IV are set here; mode and padding stay at the Aes.Create defaults,
            // so ciphertext must come from an Aes using those same settings.
            using (var aesAlg = Aes.Create()) {
                // Set Key and IV.
                aesAlg.Key = key;
                // The checks above only reject empty arrays; a key that isn't 16, 24 or 32 bytes
                // or an IV that isn't 16 bytes throws in these setters.
                aesAlg.IV = iv;

                var decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for decryption.
                using (var memoryStream = new MemoryStream(cipherText)) {
                    using (var cryptoStream  = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read)) {
                        // Read the decrypted bytes from the decrypting stream and place them in a string.
                        using (var streamReader = new StreamReader(cryptoStream)) {
                            // A wrong key or IV or corrupted data usually fails here with a
                            // CryptographicException while padding is removed.
                            plaintext = streamReader.ReadToEnd();
                        }
                    }
                }
            }

            return plaintext;
        }
    }
}
