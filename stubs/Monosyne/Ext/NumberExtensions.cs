// Stand-in for the Monosyne engine's number text helpers: whole numbers with thousands separators ("1,234,567";
// the fraction is cut off), or with the fraction kept to two places, cut rather than rounded ("1,234.5"), or shortened
// to thousands, millions... ("12K").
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

        /// <summary>
        /// The value in the given format when its whole part has at most maxDigits digits; else in thousands (K),
        /// millions (M), billions (B) or trillions (T), the first whose whole part fits, cut rather than rounded.
        /// </summary>
        public static string ToShortenedString(this double value, int maxDigits, string format)
        {
            var suffixes = new[] { "", "K", "M", "B", "T" };
            var shortened = Math.Truncate(value);
            var step = 0;
            while (step < suffixes.Length - 1 && Math.Abs(shortened).ToString("0", CultureInfo.InvariantCulture).Length > maxDigits)
            {
                shortened = Math.Truncate(shortened / 1000);
                step++;
            }
            return shortened.ToString(format, CultureInfo.InvariantCulture) + suffixes[step];
        }

        /// <summary>As ToShortenedString with the whole number format.</summary>
        public static string ToShortenedString(this double value, int maxDigits) => ToShortenedString(value, maxDigits, "0");

        /// <summary>As ToShortenedString with at most three digits before the suffix ("12K", "999").</summary>
        public static string ToShortenedString(this double value) => ToShortenedString(value, 3);

        public static string ToCommaSeparatedStringWithFractional(this double value) =>
            (Math.Truncate(value * 100) / 100).ToString("#,0.##", CultureInfo.InvariantCulture);

        /// <summary>As ToCommaSeparatedStringWithFractional, for a text drawn struck through (the font draws the line).</summary>
        public static string ToCommaSeparatedLineThroughStringWithFractional(this double value) => ToCommaSeparatedStringWithFractional(value);
    }
}
