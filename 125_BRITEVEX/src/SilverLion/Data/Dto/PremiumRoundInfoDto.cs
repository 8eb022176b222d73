/*
 * Describes a premium round: jackpot, SKU rewards per position, extra time, three tile sets,
 * reward ceilings and promo settings. The builder turns it into a PremiumRoundInfoModel and treats
 * missing tiles or extra time as null arrays or zero.
 */
using SF.Common.Dto;

namespace BRITEVEX.SilverLion.Data.Dto
{
    public class PremiumRoundInfoDto : IDto
    {
        public double Jackpot;
        public SkuRewardsDto SkuRewards;
        public PrasBenefitsDto PrasBenefits;
        public SilverLionTapGameTilesDto Tiles;
        public SilverLionTapGameTilesDto OnlyPromoTiles;
        public SilverLionTapGameTilesDto BeforePromoTiles;
        public double CoinsUpTo;
        public double GemsUpTo;
        
        public bool Promo;
        public int PromoTime;
        public int PromoTiles;
    }
}
