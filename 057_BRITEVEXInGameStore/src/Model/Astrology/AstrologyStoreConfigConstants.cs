/*
 * Holds the astrology store constants and maps each purchase type to one of two promotion
 * positions, left 1 or right 2.
 */
using BRITEVEX.InGameStore.Model.EvroTec;

namespace BRITEVEX.InGameStore.Model.Astrology
{
    public class AstrologyStoreConfigConstants
    {
        public static readonly int LeftSidePromotionPositionId = 1;
        public static readonly int RightSidePromotionPositionId = 2;

        public const int PredefinedOffersAmount = 2;
        public const int NumberOfStaticOffers = 6;

        /// <summary>
        /// FunTime gems and upgrade go left and GameMania gems and upgrade go right; every other
        /// value, including the points purchase types, falls back to left.
        /// </summary>
        public static int GetPositionId(EvroTecPurchaseTypeEnum astrologyPurchaseTypeEnum)
        {
            switch (astrologyPurchaseTypeEnum)
            {
                case EvroTecPurchaseTypeEnum.FunTimeGems:
                case EvroTecPurchaseTypeEnum.FunTimeUpgrade:
                    return LeftSidePromotionPositionId;

                case EvroTecPurchaseTypeEnum.GameManiaGems:
                case EvroTecPurchaseTypeEnum.GameManiaUpgrade:
                    return RightSidePromotionPositionId;
                default:
                    return LeftSidePromotionPositionId;
            }
        }
    }
}
