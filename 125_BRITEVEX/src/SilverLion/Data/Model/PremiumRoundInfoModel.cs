/*
 * Holds a built premium round: jackpot, sphere models, extra time, three tile maps keyed 0 to 2 by
 * position, coin and gem ceilings and promo settings. The builder creates it from a
 * PremiumRoundInfoDto. Callers detect a failed build by comparing the result against the shared
 * Empty instance by reference.
 */
using System.Collections.Generic;

namespace BRITEVEX.SilverLion.Data.Model
{
    public class PremiumRoundInfoModel
    {
        /// <summary>
        /// Sentinel returned when premium data is missing. Its numbers are MinValue and its
        /// collections are empty. Callers compare against this exact instance, not against its
        /// content.
        /// </summary>
        public static readonly PremiumRoundInfoModel Empty = new PremiumRoundInfoModel(double.MinValue, new SphereModel[]{}, int.MinValue,
            new Dictionary<int, int[]>(),
            double.MinValue, double.MinValue, false, int.MinValue, int.MinValue, new Dictionary<int, int[]>(), new Dictionary<int, int[]>());

        public readonly double TotalJackpotWinValue;
        
        public readonly SphereModel[] SphereModel;
        
        public readonly int ExtraTime;

        /// <summary>
        /// Set from the constructor's initTiles argument, which the builder fills from the DTO's
        /// Tiles.
        /// </summary>
        public readonly Dictionary<int, int[]> FinalTiles;
        public readonly Dictionary<int, int[]> OnlyPromoTiles;
        public readonly Dictionary<int, int[]> BeforePromoTiles;

        /// <summary>
        /// Unlike the other fields, these two are not readonly, so they can be assigned after
        /// construction.
        /// </summary>
        public double CoinsUpTo;
        public double GemsUpTo;
        
        public readonly bool IsPromo;
        public readonly int PromoExtraTime;
        public readonly int PromoTilesCount;

        public PremiumRoundInfoModel(double totalJackpotWinValue, SphereModel[] sphereModel, int extraTime,
            Dictionary<int, int[]> initTiles, double coinsUpTo, double gemsUpTo, bool isPromo, int promoExtraTime, int promoTilesCount,
            Dictionary<int, int[]> onlyPromoTiles, Dictionary<int, int[]> beforePromoTiles)
        {
            TotalJackpotWinValue = totalJackpotWinValue;
            SphereModel = sphereModel;
            ExtraTime = extraTime;
            FinalTiles = initTiles;
            CoinsUpTo = coinsUpTo;
            GemsUpTo = gemsUpTo;
            IsPromo = isPromo;
            PromoExtraTime = promoExtraTime;
            PromoTilesCount = promoTilesCount;
            OnlyPromoTiles = onlyPromoTiles;
            BeforePromoTiles = beforePromoTiles;
        }
    }
}
