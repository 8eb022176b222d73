// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.SpinBadRoamingStickyWildFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public partial class SpinBadRoamingStickyWildFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public SpinBadRoamingStickyWildFeatureSet() { }
        public SpinBadRoamingStickyWildFeatureSet(string arg0, string arg1, dynamic roamingWildMultipliersMap, string arg3) { }
    }
}
