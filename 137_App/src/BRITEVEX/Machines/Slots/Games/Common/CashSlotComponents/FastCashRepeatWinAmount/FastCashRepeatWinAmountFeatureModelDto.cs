// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount.FastCashRepeatWinAmountFeatureModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount
{
    public partial class FastCashRepeatWinAmountFeatureModelDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FastCash.FastCashFeatureModelDto, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto
    {
        public FastCashRepeatWinAmountFeatureModelDto() { }
        public FastCashRepeatWinAmountFeatureModelDto(dynamic totalWin, double winAmount, dynamic arg2) { }
    }
}
