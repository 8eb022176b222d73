// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins.CashSlotRespinFeatureDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins
{
    public partial class CashSlotRespinFeatureDataBuilder : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        public CashSlotRespinFeatureDataBuilder() { }
        public CashSlotRespinFeatureDataBuilder(bool arg0) { }
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public virtual dynamic GetIndexesReelForUpdateCounter(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        protected virtual bool IsPlayRandomSound(bool isStart, int respinCount, int totalRespinCount, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public virtual bool IsWinNewStickyIcons(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CustomCalculateViewDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => featureModelDto as global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto;
    }
}
