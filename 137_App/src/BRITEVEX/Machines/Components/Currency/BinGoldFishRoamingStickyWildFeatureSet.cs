// Stand-in written from the program's callers: BRITEVEX.Machines.Components.Currency.BinGoldFishRoamingStickyWildFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Components.Currency
{
    public partial class BinGoldFishRoamingStickyWildFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public BinGoldFishRoamingStickyWildFeatureSet() { }
        public BinGoldFishRoamingStickyWildFeatureSet(string arg0, string arg1, dynamic roamingWildMultipliersMap, string arg3) { }
    }
}
