// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons.FlyIconModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons
{
    public partial class FlyIconModelDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto
    {
        public FlyIconModelDto() { }
        public virtual dynamic FlyIconInfos { get; set; }
        public FlyIconModelDto(dynamic multiplierWinLine) { }
    }
}
