// Stand-in for the framework's text case helper (SF.Common.Utils): the text with its first letter upper-cased.
namespace SF.Common.Utils
{
    public static class StringCaseExtensions
    {
        public static string FirstCharToUpper(this string text) =>
            string.IsNullOrEmpty(text) ? text : char.ToUpperInvariant(text[0]) + text.Substring(1);
    }
}
