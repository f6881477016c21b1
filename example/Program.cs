using System;

namespace Crypto
{
    public static class Program
    {
        /// <summary>
        /// encrypt PASSWORD TEXT, or decrypt PASSWORD BASE64
        /// </summary>
        /// <param name="args">command, password, text</param>
        public static void Main(string[] args)
        {
            ICryptWorks crypt = new CryptWorks();
            Console.WriteLine(args[0] == "encrypt" ? crypt.RijndaelEncrypt(args[2], args[1]) : crypt.RijndaelDecrypt(args[2], args[1]));
        }
    }
}
