// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash.CashSlotFastCashFeatureSet is used here but not held by this program. Its id is the one its callers find it by (the builder finds its sets by id).

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash
{
    public partial class CashSlotFastCashFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public override string Id => global::BRITEVEX.Machines.Slots.Games.Common.CommonConstants.FastCashFeatureId;
        public CashSlotFastCashFeatureSet() { }
        public CashSlotFastCashFeatureSet(int arg0, int[] fastCashIconIndexes) { }
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase CreateFeatureDataBuilder() => default;
        public virtual dynamic IconIndexes { get; set; }
        public virtual int ReelEngineCount { get; set; }
    }
}
