/*
 * Pins the behavior of CryptWorks through ICryptWorks: the same text and password always encrypt
 * to the same output, decryption reverses it, and bad input gives an empty string instead of an
 * exception.
 */
using Xunit;

namespace Crypto
{
    public class CryptWorksTests
    {
        private readonly ICryptWorks crypt = new CryptWorks();

        [Fact]
        public void EncryptGivesKnownCiphertext()
        {
            Assert.Equal("D58y19n0aBKXx/KCeWIHTQ==", crypt.RijndaelEncrypt("Attack at dawn", "s3cret"));
            // A null plaintext is encrypted, not rejected.
            Assert.Equal("F+b2A5XK4s4+NAYBZe9pKw==", crypt.RijndaelEncrypt(null, "s3cret"));
        }

        [Fact]
        public void DecryptGivesTextBack()
        {
            Assert.Equal("Attack at dawn", crypt.RijndaelDecrypt("D58y19n0aBKXx/KCeWIHTQ==", "s3cret"));
        }

        [Fact]
        public void DecryptAnswersEmptyOnBadInput()
        {
            // A wrong password, non-base64 text and null each return an empty string.
            Assert.Equal(string.Empty, crypt.RijndaelDecrypt("D58y19n0aBKXx/KCeWIHTQ==", "wrong"));
            Assert.Equal(string.Empty, crypt.RijndaelDecrypt("not base64!", "s3cret"));
            Assert.Equal(string.Empty, crypt.RijndaelDecrypt(null, "s3cret"));
        }
    }
}
