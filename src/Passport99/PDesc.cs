using System;
using System.Security.Cryptography;
using System.Text;

namespace Passport99
{
    /// <summary>
    /// Signatures of the web requests.
    /// </summary>
    public class PDesc
    {
        /// <summary>
        /// The MD5 digest of the text in the named encoding, as 32 lower-case hex digits.
        /// </summary>
        public static string Std_Encrypt_MD5(string text, string encoding)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.GetEncoding(encoding).GetBytes(text))).ToLowerInvariant();
        }
    }
}
