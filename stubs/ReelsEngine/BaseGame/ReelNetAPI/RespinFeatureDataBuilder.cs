// Stand-in written from the program's callers: ReelsEngine.BaseGame.ReelNetAPI.RespinFeatureDataBuilder is used here but not held by this program.

namespace ReelsEngine.BaseGame.ReelNetAPI
{
    public partial class RespinFeatureDataBuilder : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        public RespinFeatureDataBuilder() { }
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CustomCalculateViewDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => default;
        public RespinFeatureDataBuilder(global::BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Contracts.IRespinDetectorCommandFactory respinDetectorCommandFactory, global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Contracts.IRespinStickedReelsCommandFactory respinStickedReelsCommandFactory, global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Contracts.IRespinCountCommandFactory respinCountCommandFactory) { }
    }
}
