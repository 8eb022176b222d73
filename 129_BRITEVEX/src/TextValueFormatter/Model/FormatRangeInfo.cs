/*
 * Holds a fixed start and end bound that each preset entry pairs with a formatter.
 */
namespace BRITEVEX.TextValueFormatter.Model
{
	public class FormatRangeInfo
	{
		public readonly double RangeStart;

		public readonly double RangeEnd;

		public FormatRangeInfo(double rangeStart, double rangeEnd)
		{
			RangeStart = rangeStart;
			RangeEnd = rangeEnd;
		}
	}
}
