// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BetRanges.BetRangeComponent (where machine 488 names it; its other callers import the namespace) is used here but not held by this program.
// The machines replace the stub bet range with it (so it is one); its ranges are in no file, so it keeps the stub's one range.

namespace BRITEVEX.Machines.Slots.Games.Common.BetRanges
{
    public partial class BetRangeComponent : StubBetRangeComponent
    {
    }
}
