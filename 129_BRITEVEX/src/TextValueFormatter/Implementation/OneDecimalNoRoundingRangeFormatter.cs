using BRITEVEX.TextValueFormatter.Contracts;
using System.Globalization;
using System.Text.RegularExpressions;

namespace BRITEVEX.TextValueFormatter.Implementation
{
	/// <summary>
	/// Shows at most one decimal by cutting the division's text form, so 1999 with divider 1000
	/// gives "1.9K".
	/// </summary>
	public class OneDecimalNoRoundingRangeFormatter : IValueFormatter
	{
		private readonly long _divider;

		private readonly string _formatLetter;

		public OneDecimalNoRoundingRangeFormatter(string formatLetter, long divider)
		{
			_divider = divider;
			_formatLetter = formatLetter;
		}

		public string Format(double value)
		{
			string formatValue = ((value / _divider).ToString(CultureInfo.InvariantCulture));
			// The optional decimal matches only a nonzero digit, so 2.05 gives "2". The regex
			// reads the invariant culture's text form, so the decimal separator is always a
			// point.
			Match regexMatch = Regex.Match(formatValue, @"\d+(\.[1-9]{1})?");
			return regexMatch.Value + _formatLetter;
		}
	}
}
