// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash.Ways.FastCashWaysFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash.Ways
{
    public partial class FastCashWaysFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        // The fast cash feature, under the id the cash slots' animations ask its sets by (the feature builder finds its sets by id).
        public override string Id => CommonConstants.FastCashFeatureId;
        public FastCashWaysFeatureSet() { }
        public FastCashWaysFeatureSet(int arg0, int[] fastCashBaseGameIconIndexes) { }
    }
}
