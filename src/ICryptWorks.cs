namespace Crypto
{
    /// <summary>
    /// Both methods return an empty string instead of throwing, so callers must treat empty as a
    /// possible failure.
    /// </summary>
    public interface ICryptWorks
    {
        /// <summary>
        /// Rijndael encryption
        /// </summary>        
        /// <param name="data">plaintext</param>
        /// <param name="password">password</param>
        /// <returns>base64 ciphertext</returns>
        string RijndaelEncrypt(string data, string password);
        /// <summary>
        /// Rijndael decryption
        /// </summary>
        /// <param name="data">base64 ciphertext</param>
        /// <param name="password">password</param>
        /// <returns>plaintext</returns>
        string RijndaelDecrypt(string data, string password);
    }
}
