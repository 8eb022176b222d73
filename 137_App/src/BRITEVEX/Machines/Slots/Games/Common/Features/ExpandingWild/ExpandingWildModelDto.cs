// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.ExpandingWildModelDto is used here
// but not held by this program: the expanding-wild feature's model (its view too): each expanding wild with the icons it replaced.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.Dtos;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild
{
    public class ExpandingWildModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public ExpandingWildModelDto(IReadOnlyList<ExpandingWildDto> expandingWildDtos)
        {
            ExpandingWildDtos = expandingWildDtos;
        }

        public IReadOnlyList<ExpandingWildDto> ExpandingWildDtos { get; }
    }
}
