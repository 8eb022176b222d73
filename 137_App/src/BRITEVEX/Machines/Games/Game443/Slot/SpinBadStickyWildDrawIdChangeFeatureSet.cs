// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.SpinBadStickyWildDrawIdChangeFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public partial class SpinBadStickyWildDrawIdChangeFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public SpinBadStickyWildDrawIdChangeFeatureSet() { }
        public SpinBadStickyWildDrawIdChangeFeatureSet(dynamic lowIconIds, dynamic afterFeatureChangeIconIds, string arg2) { }
    }
}
