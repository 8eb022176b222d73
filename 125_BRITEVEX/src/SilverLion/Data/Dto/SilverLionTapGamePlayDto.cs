/*
 * Play data for one tap game round: ordered taps, starting tiles per position, duration, SKU
 * rewards, vibration and promo settings. The builder rejects it unless taps, left and right
 * rewards and tiles exist and Duration is positive.
 */
using SF.Common.Dto;

namespace BRITEVEX.SilverLion.Data.Dto
{
    public class SilverLionTapGamePlayDto : IDto
    {
        public SilverLionTapInfoDto[] TapInfos;
        public SilverLionTapGameTilesDto InitTiles;
        public int Duration;
        public SkuRewardsDto SkuRewards;
        public bool Vibration;
        public double Jackpot;
        public PrasBenefitsDto PrasBenefits;
        
        public bool Promo;
        public int PromoTime;
    }
}
