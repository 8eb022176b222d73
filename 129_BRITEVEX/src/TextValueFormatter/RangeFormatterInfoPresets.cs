/*
 * Builds the range tables that formatter containers and NumberFormatter draw on. Each entry pairs
 * a FormatRangeInfo with an IValueFormatter, and every table runs from the lowest range to the
 * highest. Most tables split values at powers of 1000 and divide by the matching power, so one
 * suffix letter follows the scaled number. All tables except SimpleCashRangeFormatContainer are
 * static readonly fields, created once and shared by every caller.
 */
using System.Collections.Generic;
using BRITEVEX.TextResources;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Model;
using Monosyne.Ext;

namespace BRITEVEX.TextValueFormatter
{
    public static class RangeFormatterInfoPresets
    {
        /// <summary>
        /// Unlike the fields, this method builds a new array and reads
        /// AppResources.DollarAmountTemplate on every call, so the current template is used.
        /// </summary>
        public static RangeFormatterInfo[] SimpleCashRangeFormatContainer()
        {
            return new[]
            {
                new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, double.MaxValue), new SimpleDigitCashRangeFormatter(AppResources.DollarAmountTemplate)),
            };
        }
        /// <summary>
        /// Truncates to one decimal and always shows it: 2999 gives "2.9K", and 0.5 gives ".5"
        /// because "#" drops the leading zero.
        /// </summary>
        public static readonly RangeFormatterInfo[] ShortWithOneFractionalTruncatedRangeFormatterInfos = {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, 1000), new FormatStringWithDividerTruncatedFormatter("{0:#.0}", 1, 1)),
            new RangeFormatterInfo(new FormatRangeInfo(1000, 1000000), new FormatStringWithDividerTruncatedFormatter("{0:#.0}K", 1000, 1)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000, 1000000000), new FormatStringWithDividerTruncatedFormatter("{0:#.0}M", 1000000, 1)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000000, 1000000000000), new FormatStringWithDividerTruncatedFormatter("{0:#.0}B", 1000000000, 1)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000000000, double.MaxValue), new FormatStringWithDividerTruncatedFormatter("{0:#.0}T", 1000000000000, 1)),
        };

		/// <summary>
		/// Same cuts with "#.#", which hides a zero decimal: 2050 truncates to 2.0 and prints "2K",
		/// while 2999 prints "2.9K".
		/// </summary>
		public static readonly RangeFormatterInfo[] ShortRangeTruncatedFormatterInfos = {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, 1000), new FormatStringWithDividerTruncatedFormatter("{0:#.#}", 1, 1)),
            new RangeFormatterInfo(new FormatRangeInfo(1000, 1000000), new FormatStringWithDividerTruncatedFormatter("{0:#.#}K", 1000, 1)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000, 1000000000), new FormatStringWithDividerTruncatedFormatter("{0:#.#}M", 1000000, 1)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000000, 1000000000000), new FormatStringWithDividerTruncatedFormatter("{0:#.#}B", 1000000000, 1)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000000000, double.MaxValue), new FormatStringWithDividerTruncatedFormatter("{0:#.#}T", 1000000000000, 1)),
        };

        /// <summary>
        /// Rounds instead of truncating: 2999 becomes 2.999 and prints "3.0K", and 999.99 in the
        /// first range prints "1000.0".
        /// </summary>
        public static readonly RangeFormatterInfo[] ShortWithOneFractionalRangeFormatterInfos = {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, 1000), new FormatStringWithDividerFormatter("{0:#.0}", 1)),
            new RangeFormatterInfo(new FormatRangeInfo(1000, 1000000), new FormatStringWithDividerFormatter("{0:#.0}K", 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000, 1000000000), new FormatStringWithDividerFormatter("{0:#.0}M", 1000000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000000, 1000000000000), new FormatStringWithDividerFormatter("{0:#.0}B", 1000000000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000000000, double.MaxValue), new FormatStringWithDividerFormatter("{0:#.0}T", 1000000000000)),
        };

        /// <summary>
        /// Values under 1000 keep their comma-separated fraction; higher ranges round to whole
        /// units, so 1600 prints "2K".
        /// </summary>
        public static readonly RangeFormatterInfo[] ShortWithoutFractionalRangeFormatterInfos = {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, 1000), new CommaSeparatedRangeFormatter()),
            new RangeFormatterInfo(new FormatRangeInfo(1000, 1000000), new FormatStringWithDividerFormatter("{0:#}K", 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000, 1000000000), new FormatStringWithDividerFormatter("{0:#}M", 1000000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000000, 1000000000000), new FormatStringWithDividerFormatter("{0:#}B", 1000000000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000000000, double.MaxValue), new FormatStringWithDividerFormatter("{0:#}T", 1000000000000)),
        };

        /// <summary>
        /// One rounded optional decimal per scale: 1234 becomes 1.234 and prints "1.2K". Each range
        /// ends at 999, 999999 and so on, one below the next start.
        /// </summary>
        public static readonly RangeFormatterInfo[] ShortRangeFormatterInfos = {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, 999), new CommaSeparatedRangeFormatter()),
            new RangeFormatterInfo(new FormatRangeInfo(1000, 999999), new FormatStringWithDividerFormatter("{0:#.#}K", 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000 * 1000, 999999999), new FormatStringWithDividerFormatter("{0:#.#}M", 1000 * 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000 * 1000 * 1000, 999999999999), new FormatStringWithDividerFormatter("{0:#.#}B", 1000 * 1000 * 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000000000, double.MaxValue), new FormatStringWithDividerFormatter("{0:#.#}T", 1000000000000)),
        };

        /// <summary>
        /// Up to three rounded decimals: 1234567 falls in the M range and prints "1.235M", while
        /// 1000 prints "1K".
        /// </summary>
        public static readonly RangeFormatterInfo[] DefaultRangeFormatterInfos = {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, 999), new CommaSeparatedRangeFormatter()),
            new RangeFormatterInfo(new FormatRangeInfo(1000, 999999), new FormatStringWithDividerFormatter("{0:#.###}K", 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000 * 1000, 999999999), new FormatStringWithDividerFormatter("{0:#.###}M", 1000 * 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000 * 1000 * 1000, 999999999999), new FormatStringWithDividerFormatter("{0:#.###}B", 1000 * 1000 * 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000000000, double.MaxValue), new FormatStringWithDividerFormatter("{0:#.###}T", 1000000000000)),
        };

        /// <summary>Every value with two fixed decimals.</summary>
        public static readonly RangeFormatterInfo[] Fixed2DecimalsRangeFormatterInfos = {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, double.MaxValue), new FormatStringWithDividerFormatter("{0:0.00}", 1)),
        };

        /// <summary>
        /// One range over every double, formatted comma-separated with no suffix or scaling.
        /// </summary>
        public static readonly RangeFormatterInfo[] SimpleRangeFormatContainer = {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, double.MaxValue), new SimpleDigitRangeFormatter()),
        };

        /// <summary>
        /// Stays comma-separated up to 9999.99 and starts K at 10000, so 12345 prints "12.345K".
        /// With no T range, 5e12 prints "5000B".
        /// </summary>
        public static readonly RangeFormatterInfo[] DoubleRangeFormatterInfos = {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, 9999.99), new CommaSeparatedRangeFormatter()),
            new RangeFormatterInfo(new FormatRangeInfo(10000, 999999.99), new FormatStringWithDividerFormatter("{0:#.###}K", 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000 * 1000, 999999999.99), new FormatStringWithDividerFormatter("{0:#.###}M", 1000 * 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000 * 1000 * 1000, double.MaxValue), new FormatStringWithDividerFormatter("{0:#.###}B", 1000 * 1000 * 1000)),
        };

        /// <summary>
        /// Like the double table but with one optional decimal, so 12345 prints "12.3K".
        /// </summary>
        public static readonly RangeFormatterInfo[] ShortDoubleRangeFormatterInfos = {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, 9999.9), new CommaSeparatedRangeFormatter()),
            new RangeFormatterInfo(new FormatRangeInfo(10000, 999999.9), new FormatStringWithDividerFormatter("{0:#.#}K", 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000 * 1000, 999999999.9), new FormatStringWithDividerFormatter("{0:#.#}M", 1000 * 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000 * 1000 * 1000, double.MaxValue), new FormatStringWithDividerFormatter("{0:#.#}B", 1000 * 1000 * 1000)),
        };

        /// <summary>
        /// Dollar table: below 999.949 it shows up to two decimals ("$12.5"), then whole dollars
        /// with grouping ("$50,000"). Above that come thousands and millions with "0,0", so 2500000
        /// prints "$2,500K". The third bound, 999999.5 * 1000 - 0.01, is 999999499.99.
        /// </summary>
        public static readonly RangeFormatterInfo[] FastCashPromotionRangeFormatterInfos = {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, 999.949), new FormatStringWithDividerFormatter("${0:#,0.##}", 1)),
            new RangeFormatterInfo(new FormatRangeInfo(999.949, 999999.49), new FormatStringWithDividerFormatter("${0:#,0}", 1)),
            new RangeFormatterInfo(new FormatRangeInfo(999999.49, 999999.5 * 1000 - 0.01), new FormatStringWithDividerFormatter("${0:0,0}K", 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(999999.5 * 1000 - 0.01, double.MaxValue), new FormatStringWithDividerFormatter("${0:0,0}M", 1000 * 1000)),
        };

        /// <summary>
        /// The range is limited to the int bounds converted to double, unlike the all-double
        /// tables; "{0}x" appends x to the comma-separated text.
        /// </summary>
        public static readonly RangeFormatterInfo[] SimpleAfterMultiplierRangeFormatContainer = {
            new RangeFormatterInfo(new FormatRangeInfo(int.MinValue, int.MaxValue), new SimpleDigitCashRangeFormatter("{0}x")),
        };

        /// <summary>
        /// Prefixes an upper-case X to the comma-separated text over the same int-bounded range.
        /// </summary>
        public static readonly RangeFormatterInfo[] SimpleBeforeMultiplierRangeFormatContainer = {
            new RangeFormatterInfo(new FormatRangeInfo(int.MinValue, int.MaxValue), new SimpleDigitCashRangeFormatter("X{0}")),
        };

        /// <summary>
        /// Lower-case x prefix, otherwise as the table above.
        /// </summary>
        public static readonly RangeFormatterInfo[] SimpleLowRegisterBeforeMultiplierRangeFormatContainer = {
            new RangeFormatterInfo(new FormatRangeInfo(int.MinValue, int.MaxValue), new SimpleDigitCashRangeFormatter("x{0}")),
        };

        /// <summary>
        /// Lower-case x prefix over all doubles, keeping the fractional part through
        /// CommaSeparatedRangeFormatter.
        /// </summary>
        public static readonly RangeFormatterInfo[] DoubleCommaSeparatedLowRegisterBeforeMultiplierRangeContainer = {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, double.MaxValue), new CommaSeparatedRangeFormatter("x{0}")),
        };

        /// <summary>
        /// Typed as IReadOnlyList, so elements cannot be assigned through this field; it holds the
        /// plain fractional comma-separated formatter over all doubles.
        /// </summary>
        public static readonly IReadOnlyList<RangeFormatterInfo> DoubleCommaSeparatedRangeFormatContainer = new[]
        {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, double.MaxValue), new CommaSeparatedRangeFormatter()),
        };

        /// <summary>
        /// Cuts to one nonzero decimal by regex instead of rounding: 2999 gives "2.9K" and 2050
        /// gives "2K". Range ends such as 999.999999999999 sit just under the next start.
        /// </summary>
        public static readonly RangeFormatterInfo[] OneDigitNoRoundingRangeFormatterInfos = {
            new RangeFormatterInfo(new FormatRangeInfo(double.MinValue, 999.999999999999), new OneDecimalNoRoundingRangeFormatter(string.Empty, 1)),
            new RangeFormatterInfo(new FormatRangeInfo(1000, 999999.999999999),new OneDecimalNoRoundingRangeFormatter("K", 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000 * 1000, 999999999.999999),new OneDecimalNoRoundingRangeFormatter("M", 1000 * 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000 * 1000 * 1000, 999999999999.999),new OneDecimalNoRoundingRangeFormatter("B", 1000 * 1000 * 1000)),
            new RangeFormatterInfo(new FormatRangeInfo(1000000000000, double.MaxValue), new OneDecimalNoRoundingRangeFormatter("T", 1000000000000)),
        };
    }
}
