// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount.FastCashRepeatWinAmountFeatureModelDto is used here but not held by this program.
// A repeat-win fast-cash spin: its total win, the win amount (the prime coin) and its fast-cash icons.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount
{
    public partial class FastCashRepeatWinAmountFeatureModelDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FastCash.FastCashFeatureModelDto, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto
    {
        public FastCashRepeatWinAmountFeatureModelDto(double totalWin, double winAmount, FastCashFeatureItemInfo[] fastCashFeatureItemInfos)
        {
            TotalWin = totalWin;
            WinAmount = winAmount;
            FastCashFeatureItemInfos = fastCashFeatureItemInfos ?? new FastCashFeatureItemInfo[0];
        }

        public double TotalWin { get; }

        public double WinAmount { get; }
    }
}
