/*
 * Finish results of a tap game: totals, per-position SKU rewards, premium round data and cap
 * flags. When both cap flags are set, MaxCap decides the popup.
 */
using SF.Common.Dto;

namespace BRITEVEX.SilverLion.Data.Dto
{
    public class SilverLionTapGameFinishDto : IDto
    {
        public double Coins;
        public double Gems;
        public double Jackpot;
        public SkuRewardsDto SkuRewards;
        public PremiumRoundInfoDto PremiumRoundInfo;
        public bool PremiumOnUs;
        public bool MaxCap;
        public bool MinCap;
    }
}
