/*
 * Maps EvroTec purchase type integers to astrology transaction source types. Each of the six
 * listed purchase types has its own source, and any other value is logged as an error and falls
 * back to the GM star-points source.
 */
using SF.Common.Logging;
using XLog;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.InGameStore.Model.EvroTec;

namespace BRITEVEX.InGameStore.Model.Astrology
{
    public class AstrologyTransactionSourceByPurchaseTypeConverter : EvroTecTransactionSourceByPurchaseTypeConverter
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("AstrologyTransactionSourceByPurchaseTypeConverter");

        public override TransactionSourceType GetTransactionSourceType(int purchaseType)
        {
            // The int is cast with no range check, so values outside the enum reach the switch and
            // land in the default branch.
            switch ((EvroTecPurchaseTypeEnum)purchaseType)
            {
                case EvroTecPurchaseTypeEnum.FunTimeGems:
                    return TransactionSourceType.AstrologyFUNTIMEGems;
                case EvroTecPurchaseTypeEnum.FunTimeUpgrade:
                    return TransactionSourceType.AstrologyFUNTIMESecondPage;
                case EvroTecPurchaseTypeEnum.GameManiaGems:
                    return TransactionSourceType.AstrologyGMGems;
                case EvroTecPurchaseTypeEnum.GameManiaUpgrade:
                    return TransactionSourceType.AstrologyGMSecondPage;
                case EvroTecPurchaseTypeEnum.FunTimeFunPoints:
                    return TransactionSourceType.AstrologyFUNTIMEStarPoints;
                case EvroTecPurchaseTypeEnum.GameManiaFunPoints:
                    return TransactionSourceType.AstrologyGMStarPoints;
                default:
                    // Logged on every conversion of an unmapped type, which then gets the same
                    // source as GameManiaFunPoints.
                    Log.Error(LogCategory.Feature, $"InGameStore Astrology: There is no TransactionSourceType for AstrologyPurchaseType: {purchaseType}, will be used default");
                    return TransactionSourceType.AstrologyGMStarPoints;
            }
        }
    }
}
