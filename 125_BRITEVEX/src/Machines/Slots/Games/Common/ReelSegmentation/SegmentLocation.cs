/*
 * Where a segment sits: none, start, middle or end. None is 0 and the default value.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.ReelSegmentation
{
	public enum SegmentLocation
	{
		None,
		Start,
		Middle,
		End,
	}
}
