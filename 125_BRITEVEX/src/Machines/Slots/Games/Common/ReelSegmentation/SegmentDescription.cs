/*
 * Describes a run of positions by inclusive Start and End indices plus where it sits; the shared
 * Invalid instance, with -1 bounds and no location, stands for no run found.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.ReelSegmentation
{
    public class SegmentDescription
    {
        public static readonly SegmentDescription Invalid = new SegmentDescription(-1, -1, SegmentLocation.None);

        public readonly int Start;

        public readonly int End;

        public readonly SegmentLocation Location;

        public SegmentDescription(int start, int end, SegmentLocation location)
        {
            Start = start;
            End = end;
            Location = location;
        }

        /// <summary>
        /// Bounds are inclusive, so Start 2 and End 4 give 3; an invalid description reports 0.
        /// </summary>
        public int Length
        {
            get
            {
                return IsValid
                           ? End - Start + 1
                           : 0;
            }
        }

        public bool IsValid
        {
            get
            {
                return Start >= 0 && End >= 0 && Location != SegmentLocation.None;
            }
        }
    }
}
