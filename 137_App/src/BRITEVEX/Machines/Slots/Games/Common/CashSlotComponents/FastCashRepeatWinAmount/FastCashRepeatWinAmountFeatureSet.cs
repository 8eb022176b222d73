// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount.FastCashRepeatWinAmountFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount
{
    public partial class FastCashRepeatWinAmountFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        // The fast cash feature, under the id the cash slots' animations ask its sets by.
        public override string Id => CommonConstants.FastCashFeatureId;
        public FastCashRepeatWinAmountFeatureSet() { }
        protected override global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase CreateFeatureDataBuilder() => default;
        protected override global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase CreateFeatureDetector() => default;
        public FastCashRepeatWinAmountFeatureSet(int reelEngineCount, int[] repeatWinAmountIconIndexes, int[] iconIndexes) { }
        public virtual int IconIndexes { get; set; }
        public virtual int ReelEngineCount { get; set; }
        public virtual int[] RepeatWinAmountIconIndexes { get; set; }
    }
}
