// Stand-in for the Monosyne engine's number text helpers: whole numbers with thousands separators ("1,234,567";
// the fraction is cut off), or with the fraction kept to two places, cut rather than rounded ("1,234.5").
using System;
using System.Globalization;

namespace Monosyne.Ext
{
    public static class NumberExtensions
    {
        public static string ToCommaSeparatedString(this double value) =>
            Math.Truncate(value).ToString("#,0", CultureInfo.InvariantCulture);

        public static string ToCommaSeparatedString(this long value) => value.ToString("#,0", CultureInfo.InvariantCulture);

        public static string ToCommaSeparatedString(this int value) => value.ToString("#,0", CultureInfo.InvariantCulture);

        public static string ToCommaSeparatedStringWithFractional(this double value) =>
            (Math.Truncate(value * 100) / 100).ToString("#,0.##", CultureInfo.InvariantCulture);
    }
}
