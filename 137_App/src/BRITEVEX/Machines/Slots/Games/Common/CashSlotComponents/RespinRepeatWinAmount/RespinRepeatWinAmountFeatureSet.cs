// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinRepeatWinAmount.RespinRepeatWinAmountFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinRepeatWinAmount
{
    public partial class RespinRepeatWinAmountFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        // The builder finds its sets by id; no caller names this one's (ours).
        public override string Id => "RespinRepeatWinAmountFeature";
        public RespinRepeatWinAmountFeatureSet() { }
        protected override global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase CreateFeatureActionSource() => default;
        protected override global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase CreateFeatureDetector() => default;
        private readonly bool _isWays;
        public RespinRepeatWinAmountFeatureSet(bool isWays) { _isWays = isWays; }
        /// <summary>The respins' model (502's action source reads its respins left).</summary>
        protected override global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase CreateFeatureDataBuilder() =>
            new global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins.CashSlotRespinFeatureDataBuilder(_isWays);
    }
}
