/*
 * Computes the MD5 hash of a string's ASCII bytes and returns it as 32 lowercase hex characters,
 * two per byte from the "x2" format. Characters outside ASCII become '?' before hashing.
 */
using System.Security.Cryptography;
using System.Text;

namespace Odnoklassniki.Utilities
{
    internal static class StringHashExtensions
    {
        public static string GetMd5Hash(this string @this)
        {
            using (var md5 = MD5.Create())
            {
                var inputBytes = Encoding.ASCII.GetBytes(@this);
                var hashBytes = md5.ComputeHash(inputBytes);

                var stringBuilder = new StringBuilder();
                foreach (var hashByte in hashBytes)
                {
                    stringBuilder.Append(hashByte.ToString("x2"));
                }

                return stringBuilder.ToString();
            }
        }
    }
}
