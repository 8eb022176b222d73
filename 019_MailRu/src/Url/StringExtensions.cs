/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the 16-byte digest as 32 lowercase hex
 * characters, which the URL signing extensions use as the sig value.
 */
using System.Security.Cryptography;
using System.Text;

namespace MailRu.Url
{
    internal static class StringExtensions
    {
        public static string GetMd5Hash(this string @this)
        {
            using (var md5 = MD5.Create())
            {
                var bytes = Encoding.UTF8.GetBytes(@this);
                var data = md5.ComputeHash(bytes);
                var result = new StringBuilder();

                foreach (var t in data)
                {
                    result.Append(t.ToString("x2"));
                }

                return result.ToString();
            }
        }
    }
}
