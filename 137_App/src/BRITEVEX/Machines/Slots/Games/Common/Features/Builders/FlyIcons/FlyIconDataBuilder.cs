// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons.FlyIconDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons
{
    public partial class FlyIconDataBuilder : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        public FlyIconDataBuilder() { }
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CustomCalculateViewDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => default;
        public FlyIconDataBuilder(int[] flyIconIds, dynamic arg1) { }
    }
}
