// Stand-in for the framework's allocation-light number and enum formatting (SF.Common.Utils): the invariant text of
// a number, an enum's name.
using System;
using System.Globalization;

namespace SF.Common.Utils
{
    public static class ToStringFastExtensions
    {
        public static string ToStringFast(this int value) => value.ToString(CultureInfo.InvariantCulture);

        public static string ToStringFast(this long value) => value.ToString(CultureInfo.InvariantCulture);

        public static string ToStringFast<T>(this T value) where T : struct, Enum => value.ToString();
    }
}
