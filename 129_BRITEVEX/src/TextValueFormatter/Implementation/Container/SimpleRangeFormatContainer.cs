/*
 * Range formatter reading its ranges from the SimpleRangeFormatContainer preset; base() stores
 * none of its own.
 */
namespace BRITEVEX.TextValueFormatter.Implementation.Container
{
	using Model;

	public class SimpleRangeFormatContainer : RangeFormatContainer
	{
		protected override RangeFormatterInfo[] RangeFormatterInfos
		{
			get { return RangeFormatterInfoPresets.SimpleRangeFormatContainer; }
		}

		public SimpleRangeFormatContainer() : base() { }
	}
}
