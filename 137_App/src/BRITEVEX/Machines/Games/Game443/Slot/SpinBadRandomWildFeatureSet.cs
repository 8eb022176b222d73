// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.SpinBadRandomWildFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public partial class SpinBadRandomWildFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public SpinBadRandomWildFeatureSet() { }
        public SpinBadRandomWildFeatureSet(int arg0) { }
    }
}
