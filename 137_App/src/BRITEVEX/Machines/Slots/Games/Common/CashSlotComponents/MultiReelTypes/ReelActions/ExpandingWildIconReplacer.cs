// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions.ExpandingWildIconReplacer is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions
{
    public partial class ExpandingWildIconReplacer
    {
        public ExpandingWildIconReplacer() { }
        public ExpandingWildIconReplacer(dynamic apolloExpandingWildIcon, dynamic apolloExpandedWildIcon, dynamic apolloHiLowIconIds) { }
        public ExpandingWildIconReplacer(int arg0, int arg1, dynamic hiLowIconIds, bool arg3) { }
    }
}
