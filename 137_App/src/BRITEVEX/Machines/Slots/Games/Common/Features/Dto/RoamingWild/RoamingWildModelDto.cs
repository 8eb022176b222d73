// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.RoamingWild.RoamingWildModelDto is
// used here but not held by this program. The roaming wild feature's data for a spin: the wilds that move (from where to
// where); the feature's view data is the same object.
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.RoamingWild
{
    public class RoamingWildModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public RoamingWildModelDto(List<MoveIconInfo> movingIcons)
        {
            MovingIcons = movingIcons ?? new List<MoveIconInfo>();
        }

        public List<MoveIconInfo> MovingIcons { get; }
    }
}
