// Stand-in written from the program's callers: BRITEVEX.Machines.Components.Currency.BinGoldFishRandomWildFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Components.Currency
{
    public partial class BinGoldFishRandomWildFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public BinGoldFishRandomWildFeatureSet() { }
        public BinGoldFishRandomWildFeatureSet(int arg0) { }
    }
}
