// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FastCash.FastCashFeatureModelDto is used here but not held by this program.
// A spin's fast-cash icons.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FastCash
{
    public partial class FastCashFeatureModelDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto
    {
        public virtual global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount.FastCashFeatureItemInfo> FastCashFeatureItemInfos { get; set; }
    }
}
