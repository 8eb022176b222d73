// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions.ExpandingWildStoppedIconReplacer is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions
{
    public partial class ExpandingWildStoppedIconReplacer
    {
        public ExpandingWildStoppedIconReplacer() { }
        public ExpandingWildStoppedIconReplacer(dynamic apolloExpandedWildIcon) { }
        public ExpandingWildStoppedIconReplacer(int arg0, bool arg1) { }
    }
}
