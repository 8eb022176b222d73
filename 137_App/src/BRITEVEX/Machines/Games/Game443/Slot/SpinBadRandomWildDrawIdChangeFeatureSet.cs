// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.SpinBadRandomWildDrawIdChangeFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public partial class SpinBadRandomWildDrawIdChangeFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public SpinBadRandomWildDrawIdChangeFeatureSet() { }
        public SpinBadRandomWildDrawIdChangeFeatureSet(int arg0) { }
    }
}
