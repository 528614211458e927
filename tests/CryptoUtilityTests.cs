/*
 * Checks that CryptoUtility round-trips text through an Aes instance, and that null or empty
 * inputs are rejected with an exception that names the offending parameter.
 */
using System;
using System.Security.Cryptography;
using Xunit;

namespace Calviren.Tests
{
    public class CryptoUtilityTests
    {
        [Fact]
        public void TextEncryptedWithAnAesDecryptsWithItsKeyAndIV()
        {
            using var aes = Aes.Create();

            var cipher = CryptoUtility.EncryptToBytes("some secret text", aes);

            // The cipher is compared with the UTF-8 bytes of the text, so encryption must produce
            // something other than the plain encoding.
            Assert.NotEqual("some secret text"u8.ToArray(), cipher);
            Assert.Equal("some secret text", CryptoUtility.DecryptFromBytes(cipher, aes.Key, aes.IV));
        }

        [Fact]
        public void MissingArgumentsThrow()
        {
            using var aes = Aes.Create();
            var cipher = CryptoUtility.EncryptToBytes("text", aes);

            Assert.Throws<ArgumentNullException>("aes", () => CryptoUtility.EncryptToBytes("text", null));
            // A string holding only whitespace is rejected as missing text rather than encrypted.
            Assert.Throws<ArgumentException>("plainText", () => CryptoUtility.EncryptToBytes(" ", aes));
            Assert.Throws<ArgumentException>("cipherText", () => CryptoUtility.DecryptFromBytes(new byte[0], aes.Key, aes.IV));
            Assert.Throws<ArgumentException>("key", () => CryptoUtility.DecryptFromBytes(cipher, new byte[0], aes.IV));
            // A null IV is refused in the same way as an empty key.
            Assert.Throws<ArgumentException>("iv", () => CryptoUtility.DecryptFromBytes(cipher, aes.Key, null));
        }
    }
}
