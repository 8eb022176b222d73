/*
 * Formats a double by passing the configured start point and digit count, which default to 4 and
 * 3, to the ToShorthandStringWithFractional extension.
 */
using SF.Common.Utils;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.TextValueFormatter.Implementation
{
	public class ShorthandStringWithFractionalFormatter : IValueFormatter
	{
		private readonly int _startAt;

		private readonly int _digitsAfterComa;
		
		public ShorthandStringWithFractionalFormatter(int startAt = 4, int digitsAfterComa = 3)
		{
			_startAt = startAt;
			_digitsAfterComa = digitsAfterComa;
		}
		
		public string Format(double value)
		{
			return value.ToShorthandStringWithFractional(_startAt, _digitsAfterComa);
		}
	}
}
