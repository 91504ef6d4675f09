using System;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin
{
    /// <summary>
    /// Encrypts saved secrets with RSA. The key pair lives in a named key container of the user's
    /// key store, so what one run encrypts the next run can decrypt.
    /// </summary>
    public static class Encryption
    {
        /// <summary>The key container of the program's own key, used when no key is named.</summary>
        private const string KeyContainer = "Obsalin";

        public static string EncryptRSA(this string text, string key)
        {
            using (var rsa = OpenKey(key))
            {
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
            }
        }

        public static string DecryptRSA(this string text, string key)
        {
            using (var rsa = OpenKey(key))
            {
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
            }
        }

        private static RSACryptoServiceProvider OpenKey(string key)
        {
            return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key.IsNullOrEmpty() ? KeyContainer : key });
        }
    }
}
