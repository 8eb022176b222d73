/*
 * Saved round results used for restoring: vibration, totals, SKU rewards, tiles keyed by sphere
 * enum, premium-on-us, cap flags and promo settings. The builder rebuilds both play and finish
 * models from it.
 */
using System.Collections.Generic;
using SF.Common.Dto;
using BRITEVEX.SilverLion.Data.Dto;

namespace BRITEVEX.SilverLion.Data.Restoring
{
    public class SilverLionTapGameRoundRewards : IDto
    {
        public bool Vibration;
        public double Coins;
        public double Gems;
        public double Jackpot;

        public SkuRewardsDto SkuRewards;
        
        public Dictionary<SilverLionTapGameSphere, int[]> Tiles;
        
        public bool PremiumOnUs;
        
        public bool MaxCap;
        public bool MinCap;
        
        public bool Promo;
        public int PromoTime;
        public int PromoTiles;
    }
}
