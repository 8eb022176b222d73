// Stand-in for the framework's number shorthand (SF.Common.Utils): a number with at least startAt whole digits is
// shown in thousands (K), millions (M), billions (B) or trillions (T), its fraction cut to at most digitsAfterComa
// places ("1.234K"); a shorter one is shown in full with thousands separators.
using System;
using System.Globalization;

namespace SF.Common.Utils
{
    public static class NumberFormatExtensions
    {
        private static readonly string[] Suffixes = { "", "K", "M", "B", "T" };

        /// <summary>The no-argument form (machine 478's popup, the dashes): from thousands (four whole digits), two places.</summary>
        public static string ToShorthandStringWithFractional(this double value, int startAt = 4, int digitsAfterComa = 2)
        {
            var whole = Math.Truncate(Math.Abs(value));
            var digits = whole < 1 ? 1 : (int)Math.Floor(Math.Log10(whole)) + 1;
            if (digits < startAt)
                return value.ToString("#,0.##", CultureInfo.InvariantCulture);
            var scale = Math.Min((digits - 1) / 3, Suffixes.Length - 1);
            var scaled = value / Math.Pow(1000, scale);
            var factor = Math.Pow(10, digitsAfterComa);
            var cut = Math.Truncate(scaled * factor) / factor;
            return cut.ToString("0." + new string('#', Math.Max(0, digitsAfterComa)), CultureInfo.InvariantCulture) + Suffixes[scale];
        }

        /// <summary>As ToShorthandStringWithFractional: the fraction is already shown with the fewest places it needs.</summary>
        public static string ToShorthandStringWithSmallestFractional(this double value, int startAt, int digitsAfterComa) =>
            ToShorthandStringWithFractional(value, startAt, digitsAfterComa);

        /// <summary>As ToShorthandStringWithFractional, the value first rounded up to a whole number (125/Auctions' widget
        /// shows its challenge's target so; 125/Dashes' challenges with the defaults).</summary>
        public static string ToCeilingShorthandStringWithFractional(this double value, int startAt = 4, int digitsAfterComa = 2) =>
            ToShorthandStringWithFractional(Math.Ceiling(value), startAt, digitsAfterComa);
    }
}
