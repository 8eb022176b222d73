/*
 * Divides by a divider, then truncates rather than rounds the quotient to a set number of
 * decimals, and formats it in the invariant culture; 2999 with divider 1000 and one decimal gives
 * 2.9.
 */
using System;
using System.Globalization;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.TextValueFormatter.Implementation
{
    public class FormatStringWithDividerTruncatedFormatter : IValueFormatter
    {
        private readonly string _formatString;

        private readonly long _divider;
		
        private readonly int _decimals;

        public FormatStringWithDividerTruncatedFormatter(string formatString, long divider, int decimals)
        {
            _formatString = formatString;
            _divider = divider;
            _decimals = decimals;
        }

        public string Format(double value)
        {
            double result = value / _divider;
            double f = Math.Pow(10, _decimals);
            // The G15 text round trip strips binary noise before truncating: 0.29 × 100 is
            // 28.999999999999996, which G15 turns into 29, so truncation keeps 29 rather than 28.
            double scaled = double.Parse((result * f).ToString("G15", CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture);
            return string.Format(CultureInfo.InvariantCulture, _formatString, Math.Truncate(scaled) / f);
        }
    }
}
