// Stand-in for the framework's short coin amount text (SF.Common.Utils.CoinsShortFormatter): an amount in thousands (K),
// millions (M), billions (B) or trillions (T), the largest unit it reaches, with between the given least and most
// digits after the point (cut, not rounded), after the given prefix: 1,250,000 with 0 and 1 is "1.2M".
using System;
using System.Globalization;

namespace SF.Common.Utils
{
    public static class CoinsShortFormatter
    {
        private static readonly string[] Suffixes = { "", "K", "M", "B", "T" };

        /// <summary>With no digit or one after the point, as in the example above.</summary>
        public static string Format(double value) => Format(value, 0, 1);

        public static string Format(double value, int minDigitsAfterDecimal, int maxDigitsAfterDecimal, string prefix = "")
        {
            var step = 0;
            var shortened = value;
            while (step < Suffixes.Length - 1 && Math.Abs(shortened) >= 1000)
            {
                shortened /= 1000;
                step++;
            }
            var scale = Math.Pow(10, Math.Max(maxDigitsAfterDecimal, 0));
            shortened = Math.Truncate(shortened * scale) / scale;
            var format = "0." + new string('0', Math.Max(minDigitsAfterDecimal, 0)) +
                         new string('#', Math.Max(maxDigitsAfterDecimal - minDigitsAfterDecimal, 0));
            return prefix + shortened.ToString(format, CultureInfo.InvariantCulture) + Suffixes[step];
        }
    }
}
