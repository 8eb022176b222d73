// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons.FlyIconModelDto is used here but not
// held by this program: the fly-icon feature's model (its view too): the icons that fly.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons
{
    public class FlyIconModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public FlyIconModelDto(IReadOnlyList<ReelLinePositionIconInfo> flyIconInfos)
        {
            FlyIconInfos = flyIconInfos;
        }

        public IReadOnlyList<ReelLinePositionIconInfo> FlyIconInfos { get; }
    }
}
