// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.JackpotDataBuilderBase is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class JackpotDataBuilderBase : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CustomCalculateViewDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => default;
        public virtual void Initialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeatureInitializeContext featureInitializeContext) { }
        protected override void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeDataContext featureInitializeContext) { }
        // Whether the triggers give the jackpot's prize pool won (its caller's win flag) or multiplier: no file shows which trigger
        // holds them, so none is found (the pool then grows by its spin deltas, the multiplier stays the start config's).
        public virtual bool TryGetMultiplier(global::BRITEVEX.GameNRE.Model.NreFeaturesTrigger[] featuresTrigger, int jackpotId, int firstCoordinate, ref double multiplier) => default;
        public virtual bool TryGetPrizePool(global::BRITEVEX.GameNRE.Model.NreFeaturesTrigger[] featuresTrigger, int jackpotId, int firstCoordinate, ref double prizePoolUpdateAmount) => default;
    }
}
