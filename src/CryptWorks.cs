/*
 * Encrypts and decrypts text with Rijndael under a key derived from a password, returning base64
 * ciphertext and plain text as strings. Encryption turns UTF-8 text into bytes, pushes them
 * through an encrypting CryptoStream into memory and base64-encodes the result. Decryption decodes
 * the base64 and reads the text back through a decrypting CryptoStream. Both directions derive the
 * same key and IV from the password, so ciphertext decrypts only with the password that made it.
 * Any failure gives an empty string instead of an exception.
 */
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace Crypto
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this class only through ICryptWorks.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CryptWorks : ICryptWorks
    {
        #region Rijndael

        private static byte[] RijndaelEncryptBytes(byte[] data, string password)
        {
            SymmetricAlgorithm algorithm = Rijndael.Create();
            var passwordDeriveBytes = new PasswordDeriveBytes(password, null);
            // 128 / 8 gives a 16-byte key and a 16-byte IV, the same values the decryptor builds.
            ICryptoTransform transform = algorithm.CreateEncryptor(passwordDeriveBytes.GetBytes(128 / 8), new byte[128 / 8]);

            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            cryptoStream.Write(data, 0, data.Length);
            // FlushFinalBlock pads and writes the last block; without it the final partial block
            // would be missing from ToArray.
            cryptoStream.FlushFinalBlock();
            return memoryStream.ToArray();
        }

        /// <summary>
        /// Rijndael encryption
        /// </summary>        
        /// <param name="data">plaintext</param>
        /// <param name="password">password</param>
        /// <returns>base64 ciphertext</returns>
        public string RijndaelEncrypt(string data, string password)
        {
            try
            {
                // Null input is treated as empty text, which still encrypts to one padded block.
                return System.Convert.ToBase64String(RijndaelEncryptBytes(Encoding.UTF8.GetBytes(data == null ? string.Empty : data), password));
            }
            catch
            {
                return string.Empty;
            }
        }

        private static byte[] RijndaelDecrypt(byte[] data, string password)
        {
            BinaryReader reader = new BinaryReader(RijndaelInternalDecrypt(data, password));
            return reader.ReadBytes((int)reader.BaseStream.Length);
        }
        /// <summary>
        /// Rijndael decryption
        /// </summary>
        /// <param name="data">base64 ciphertext</param>
        /// <param name="password">password</param>
        /// <returns>plaintext</returns>
        public string RijndaelDecrypt(string data, string password)
        {
            try
            {
                // Null input is decoded as an empty string.
                CryptoStream cs = RijndaelInternalDecrypt(System.Convert.FromBase64String(data == null ? string.Empty : data), password);
                StreamReader sr = new StreamReader(cs);
                // StreamReader reads the decrypted bytes as UTF-8, matching the encoding used by
                // RijndaelEncrypt; a wrong password usually fails the padding check and falls to
                // the catch.
                return sr.ReadToEnd();
            }
            catch
            {
                return string.Empty;
            }
        }

        private static CryptoStream RijndaelInternalDecrypt(byte[] data, string password)
        {
            SymmetricAlgorithm algorithm = Rijndael.Create();
            var passwordDeriveBytes = new PasswordDeriveBytes(password, null);
            ICryptoTransform transform = algorithm.CreateDecryptor(passwordDeriveBytes.GetBytes(128 / 8), new byte[128 / 8]);
            MemoryStream stream = new MemoryStream(data);
            return new CryptoStream(stream, transform, CryptoStreamMode.Read);
        }

        #endregion
    }
}
