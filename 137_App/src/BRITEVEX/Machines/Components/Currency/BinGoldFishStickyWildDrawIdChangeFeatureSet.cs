// Stand-in written from the program's callers: BRITEVEX.Machines.Components.Currency.BinGoldFishStickyWildDrawIdChangeFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Components.Currency
{
    public partial class BinGoldFishStickyWildDrawIdChangeFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public BinGoldFishStickyWildDrawIdChangeFeatureSet() { }
        public BinGoldFishStickyWildDrawIdChangeFeatureSet(dynamic lowIconIds, dynamic afterFeatureChangeIconIds, string arg2) { }
    }
}
