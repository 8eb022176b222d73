// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins.CashSlotRespinFeatureDataBuilder is used here but not held by this program:
// the cash slots' respin feature's data builder (its model as the machines' own builders make it; its sound and counter hooks are first cuts).

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins
{
    public partial class CashSlotRespinFeatureDataBuilder : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        public CashSlotRespinFeatureDataBuilder() { }
        public CashSlotRespinFeatureDataBuilder(bool arg0) { }
        /// <summary>The respins' model as the machines' builders make it (487, 520): whether they start with this answer, the respins left,
        /// whether a random sound plays, and the reels whose counters are updated.</summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext)
        {
            var respin = featureContext.CurrentResponse.Respin;
            var isStart = respin.NextSpinWillBeFirstRespin;
            return new CashSlotRespinFeatureModelDto(isStart, respin.RespinLeft, IsPlayRandomSound(isStart, respin.RespinLeft, respin.TotalRespinAmount, featureContext),
                (global::System.Collections.Generic.List<int>)GetIndexesReelForUpdateCounter(featureContext));
        }
        public virtual dynamic GetIndexesReelForUpdateCounter(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        protected virtual bool IsPlayRandomSound(bool isStart, int respinCount, int totalRespinCount, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public virtual bool IsWinNewStickyIcons(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CustomCalculateViewDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => featureModelDto as global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto;
    }
}
