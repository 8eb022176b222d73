/*
 * Divides the value by a fixed divider and formats the quotient with a composite format string in
 * the invariant culture; 2500 with divider 1000 and "{0:#.#}K" gives "2.5K".
 */
using System.Globalization;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.TextValueFormatter.Implementation
{
	public class FormatStringWithDividerFormatter : IValueFormatter
	{
		private readonly string _formatString;

		private readonly long _divider;

		public FormatStringWithDividerFormatter(string formatString, long divider)
		{
			_formatString = formatString;
			_divider = divider;
		}

		public string Format(double value)
		{
			return string.Format(CultureInfo.InvariantCulture, _formatString, value / _divider);
		}
	}
}
