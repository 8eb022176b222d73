// Stand-in for the framework's SF.Common.Network.UnicodeEncoding: text written as JSON unicode escapes ("\u0041"), as
// 069's Apple sign-in register body sends the player's names.
using System.Linq;

namespace SF.Common.Network
{
    public static class UnicodeEncoding
    {
        /// <summary>Each character of the text as a \uXXXX escape; null stays null.</summary>
        public static string ToUnicodeString(string value) =>
            value == null ? null : string.Concat(value.Select(c => "\\u" + ((int)c).ToString("x4")));
    }
}
