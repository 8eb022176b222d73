// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.ExpandingWildModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild
{
    public partial class ExpandingWildModelDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto
    {
        public ExpandingWildModelDto() { }
        public virtual dynamic ExpandingWildDtos { get; set; }
        public ExpandingWildModelDto(dynamic expandDtos) { }
    }
}
