// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.SpinBadRoamingWildFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public partial class SpinBadRoamingWildFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public SpinBadRoamingWildFeatureSet() { }
        public SpinBadRoamingWildFeatureSet(string arg0, dynamic roamingWildMultipliersMap, int arg2, int arg3, string arg4) { }
    }
}
