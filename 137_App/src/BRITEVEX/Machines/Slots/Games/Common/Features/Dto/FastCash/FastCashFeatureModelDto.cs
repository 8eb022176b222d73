// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FastCash.FastCashFeatureModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FastCash
{
    public partial class FastCashFeatureModelDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto
    {
        public virtual dynamic FastCashFeatureItemInfos { get; set; }
    }
}
