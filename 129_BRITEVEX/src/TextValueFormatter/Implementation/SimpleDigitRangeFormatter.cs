/*
 * Returns the value's text from the comma-separated extension, unchanged.
 */
using BRITEVEX.TextValueFormatter.Contracts;
using Monosyne.Ext;

namespace BRITEVEX.TextValueFormatter.Implementation
{
	public class SimpleDigitRangeFormatter : IValueFormatter
	{
		public string Format(double value)
		{
			return value.ToCommaSeparatedString();
		}
	}
}
