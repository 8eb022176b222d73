/*
 * Comma-separates the value but returns an empty string for zero, so 0 shows nothing.
 */
using BRITEVEX.TextValueFormatter.Contracts;
using Monosyne.Ext;

namespace BRITEVEX.TextValueFormatter.Implementation
{
	public class ZeroAsEmptyStringFormatter:IValueFormatter
	{
		public string Format(double value)
		{
			return value != 0 ? value.ToCommaSeparatedString() : string.Empty;
		}
	}
}
