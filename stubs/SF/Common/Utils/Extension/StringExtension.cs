// Stand-in for the framework's string helpers (SF.Common.Utils.Extension): string.IsNullOrEmpty as an extension.
namespace SF.Common.Utils.Extension
{
    public static class StringExtension
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
    }
}
