using System;
using System.Text;
using System.Security.Cryptography;

using Newtonsoft.Json;
namespace DPSAuthentication
{
    /// <summary>
    /// Class for generic authentication utilities
    /// </summary>
    public class AuthUtils
    {
        /// <summary>
        /// Utility method to generate a SHA256 from the given string
        /// </summary>
        /// <param name="dataStr"></param>
        /// <returns>The SHA256 hash as a string</returns>
        public static string SHA256String(string dataStr)
        {
            SHA256 sha256 = SHA256.Create();
            // Hashes the UTF-8 bytes, giving 64 lowercase hex characters.
            byte[] hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(dataStr));
            return BytesToHexString(hash);
        }

        /// <summary>
        /// Utility method to generate a MD5 from the given string
        /// </summary>
        /// <param name="dataStr"></param>
        /// <returns>The MD5 hash as a string</returns>
        public static string MD5String(string dataStr)
        {
            MD5 md5 = MD5.Create();
            // Hashes the UTF-8 bytes, giving 32 lowercase hex characters.
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(dataStr));
            return BytesToHexString(hash);
        }

        public static string BytesToHexString(byte[] inBytes)
        {
            StringBuilder hash = new StringBuilder();
            for (int i = 0; i < inBytes.Length; i++)
            {
                // "x2" keeps the leading zero, so 0x0A becomes "0a".
                hash.Append(inBytes[i].ToString("x2"));
            }
            return hash.ToString();
        }

        public static string CipherString(string str)
        {
            // CurrentUser scope means only the same Windows user can decrypt the Base64 result.
            byte[] buf = ProtectedData.Protect(Encoding.UTF8.GetBytes(str), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(buf);
        }

        public static string DecipherString(string str)
        {
            // Input must be Base64 from CipherString; bad Base64 or another user's data throws.
            byte[] buf = ProtectedData.Unprotect(Convert.FromBase64String(str), null, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(buf);
        }
    }
}
