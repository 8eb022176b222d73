// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.RoamingWild.RoamingWildModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.RoamingWild
{
    public partial class RoamingWildModelDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto
    {
        public RoamingWildModelDto() { }
        public virtual global::System.Collections.Generic.IEnumerable<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.RoamingWild.MoveIconInfo> MovingIcons { get; set; }
        public RoamingWildModelDto(dynamic arg0) { }
    }
}
