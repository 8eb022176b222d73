/*
 * Formats a double through the comma-separated-with-fractional extension. With a non-empty format
 * string that text goes in as {0}; otherwise it is returned unchanged.
 */
using BRITEVEX.TextValueFormatter.Contracts;
using Monosyne.Ext;

namespace BRITEVEX.TextValueFormatter.Implementation
{
	public class CommaSeparatedRangeFormatter : IValueFormatter
	{
		private readonly string _formatString;

		public CommaSeparatedRangeFormatter(string formatString = "")
		{
			_formatString = formatString;
		}

		public string Format(double value)
		{
			return _formatString == string.Empty
				? value.ToCommaSeparatedStringWithFractional()
				: string.Format(_formatString, value.ToCommaSeparatedStringWithFractional());
		}
	}
}
