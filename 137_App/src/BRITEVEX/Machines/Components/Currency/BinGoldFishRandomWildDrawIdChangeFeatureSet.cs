// Stand-in written from the program's callers: BRITEVEX.Machines.Components.Currency.BinGoldFishRandomWildDrawIdChangeFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Components.Currency
{
    public partial class BinGoldFishRandomWildDrawIdChangeFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public BinGoldFishRandomWildDrawIdChangeFeatureSet() { }
        public BinGoldFishRandomWildDrawIdChangeFeatureSet(int arg0) { }
    }
}
