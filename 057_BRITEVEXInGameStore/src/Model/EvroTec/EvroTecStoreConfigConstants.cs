/*
 * Fixed layout numbers for the EvroTec store: four offers, two position ids per group and a week
 * count capped at seven; GetPositionId maps each purchase type to the offer slot whose price and
 * options it uses.
 */
namespace BRITEVEX.InGameStore.Model.EvroTec
{
    public class EvroTecStoreConfigConstants
    {
        public const int PredefinedOffersAmount = 4;
        public const int DaysOfWeek = 7;
        public const int MaxFunTimeWeeks = 7;
        public const int MaxGameManiaWeeks = 7;

        /// <summary>
        /// Indexed by week count, so index 0 is empty and index 3 holds "THREE"; valid indexes run
        /// from 0 to 7.
        /// </summary>
        public static readonly string[] WeeksAmount = {string.Empty, "ONE", "TWO", "THREE", "FOUR", "FIVE", "SIX", "SEVEN"};
        public static readonly int[] FunTimeOfferPositionIds = {1, 2};
        public static readonly int[] GameManiaOfferPositionIds = {3, 4};
        
        public static int GetPositionId(EvroTecPurchaseTypeEnum evroTecPurchaseType)
        {
            switch (evroTecPurchaseType)
            {
                case EvroTecPurchaseTypeEnum.FunTimeFunPoints:
                case EvroTecPurchaseTypeEnum.FunTimeGems:
                    return FunTimeOfferPositionIds[0];
                case EvroTecPurchaseTypeEnum.FunTimeUpgrade:
                    return FunTimeOfferPositionIds[1];
                case EvroTecPurchaseTypeEnum.GameManiaFunPoints:
                case EvroTecPurchaseTypeEnum.GameManiaGems:
                    return GameManiaOfferPositionIds[0];
                case EvroTecPurchaseTypeEnum.GameManiaUpgrade:
                    return GameManiaOfferPositionIds[1];
                // Unlisted purchase types fall back to the first FunTime slot.
                default:
                    return FunTimeOfferPositionIds[0];
            }
        }
    }
}
