// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotWinLinesFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotWinLinesFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        // The win lines feature, under the id the win lines' animations ask its sets by.
        public override string Id => CommonConstants.WinLinesFeatureId;
        public CashSlotWinLinesFeatureSet() { }
        public CashSlotWinLinesFeatureSet(int arg0, dynamic fastCashIconIndexes) { }
        public CashSlotWinLinesFeatureSet(int arg0, int[] fastCashIconIndexes, int[] expandingWilds) { }
    }
}
