// Stand-in written from the program's callers: BRITEVEX.Machines.Components.Currency.BinGoldFishRoamingWildFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Components.Currency
{
    public partial class BinGoldFishRoamingWildFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public BinGoldFishRoamingWildFeatureSet() { }
        public BinGoldFishRoamingWildFeatureSet(string arg0, dynamic roamingWildMultipliersMap, int arg2, int arg3, string arg4) { }
    }
}
