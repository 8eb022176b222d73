/*
 * Range formatter whose override calls the SimpleCashRangeFormatContainer preset method on every
 * read of the ranges.
 */
namespace BRITEVEX.TextValueFormatter.Implementation.Container
{
	using Model;

	public class SimpleCashRangeFormatContainer : RangeFormatContainer
	{
		protected override RangeFormatterInfo[] RangeFormatterInfos
		{
			get { return RangeFormatterInfoPresets.SimpleCashRangeFormatContainer(); }
		}

		public SimpleCashRangeFormatContainer() : base() { }
	}
}
