// Stand-in for the framework's request-field helpers (SF.Common.Dal.Extensions): a number written as a request field,
// the same on every device (invariant culture).
using System.Globalization;

namespace SF.Common.Dal.Extensions
{
    public static class NumberExtensions
    {
        public static string ConvertToString(this float value) => value.ToString(CultureInfo.InvariantCulture);
    }
}
