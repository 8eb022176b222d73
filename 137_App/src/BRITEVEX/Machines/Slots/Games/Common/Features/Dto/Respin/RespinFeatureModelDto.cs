// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Respin.RespinFeatureModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Respin
{
    public partial class RespinFeatureModelDto
    {
        public virtual dynamic StickedReels { get; set; }
    }
}
