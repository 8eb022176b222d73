/*
 * Immutable pairing of a value range with the formatter that presets assign to that range.
 */
using BRITEVEX.TextValueFormatter.Contracts;


namespace BRITEVEX.TextValueFormatter.Model
{
	public class RangeFormatterInfo
	{
		public readonly FormatRangeInfo FormatInfo;

		public readonly IValueFormatter Formatter;

		public RangeFormatterInfo(FormatRangeInfo formatInfo, IValueFormatter formatter)
		{
			FormatInfo = formatInfo;
			Formatter = formatter;
		}
	}
}
