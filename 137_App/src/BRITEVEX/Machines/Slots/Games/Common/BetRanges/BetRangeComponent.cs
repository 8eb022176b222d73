// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BetRanges.BetRangeComponent (where machine 488 names it; its other callers import the namespace) is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.BetRanges
{
    public partial class BetRangeComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
