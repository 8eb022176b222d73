// Stand-in written from the program's callers: Slots.Games.Common.BetRanges.BetRangeComponent is used here but not held by this program.

namespace Slots.Games.Common.BetRanges
{
    public partial class BetRangeComponent
    {
    }
}
