// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons.FlyIconDataBuilder is used here but not held by this program.
// The fly-icon feature's data: the places of the given icons on the spin's reels, as its icon finder gives them (a FlyIconModelDto,
// which is its view too, as 398's and 488's builders on it read it).
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons
{
    public partial class FlyIconDataBuilder : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        private readonly int[] _flyIconIds;
        private readonly IReelLineIconInfoProvider _reelLineIconInfoProvider;

        public FlyIconDataBuilder(int[] flyIconIds, IReelLineIconInfoProvider reelLineIconInfoProvider)
        {
            _flyIconIds = flyIconIds;
            _reelLineIconInfoProvider = reelLineIconInfoProvider;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext) =>
            new FlyIconModelDto(_reelLineIconInfoProvider.GetReelLinePositionIconInfos(_flyIconIds, featureContext));

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto) => featureModelDto as IFeatureViewDto;
    }
}
