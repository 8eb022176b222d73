/*
 * Comma-separates the value with the Monosyne extension and places that text in the given
 * composite format string as {0}; "X{0}" prefixes it with X.
 */
using BRITEVEX.TextValueFormatter.Contracts;
using Monosyne.Ext;

namespace BRITEVEX.TextValueFormatter.Implementation
{
    public class SimpleDigitCashRangeFormatter : IValueFormatter
    {
        private readonly string _formatString;

        public SimpleDigitCashRangeFormatter(string formatString)
        {
            _formatString = formatString;
        }

        public string Format(double value)
        {
            return string.Format(_formatString, value.ToCommaSeparatedString());
        }
    }
}
