/*
 * Range formatter with ranges from the ShortRangeTruncatedFormatterInfos preset; its empty base()
 * call stores none of its own.
 */
namespace BRITEVEX.TextValueFormatter.Implementation.Container
{
	using Model;

	public class ShortRangeFormatContainer : RangeFormatContainer
	{
		protected override RangeFormatterInfo[] RangeFormatterInfos
		{
			get { return RangeFormatterInfoPresets.ShortRangeTruncatedFormatterInfos; }
		}

		public ShortRangeFormatContainer() : base() { }
	}
}
