/*
 * Maps each EvroTec purchase type to the transaction source recorded for it, with one fixed source
 * for each enum member the switch handles. Any other integer is logged as an error and falls back
 * to the FunTime gems source, so callers always get a value.
 */
using SF.Common.Logging;
using BRITEVEX.Payments.API.Model;
using XLog;

namespace BRITEVEX.InGameStore.Model.EvroTec
{
    public class EvroTecTransactionSourceByPurchaseTypeConverter : ITransactionSourceByPurchaseTypeConverter
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(EvroTecTransactionSourceByPurchaseTypeConverter));

        /// <summary>
        /// Virtual, so a subclass can change the mapping; the cast accepts any int, so unrecognised
        /// values reach the default branch.
        /// </summary>
        public virtual TransactionSourceType GetTransactionSourceType(int purchaseType)
        {
            switch ((EvroTecPurchaseTypeEnum)purchaseType)
            {
                case EvroTecPurchaseTypeEnum.FunTimeGems:
                    return TransactionSourceType.InGameStoreFunTimeGems;
                case EvroTecPurchaseTypeEnum.FunTimeUpgrade:
                    return TransactionSourceType.InGameStoreFunTimeUpgrade;
                case EvroTecPurchaseTypeEnum.GameManiaGems:
                    return TransactionSourceType.InGameStoreGameManiaGems;
                case EvroTecPurchaseTypeEnum.GameManiaUpgrade:
                    return TransactionSourceType.InGameStoreGameManiaUpgrade;
                case EvroTecPurchaseTypeEnum.FunTimeFunPoints:
                    return TransactionSourceType.InGameStoreFunTimeFunPoints;
                case EvroTecPurchaseTypeEnum.GameManiaFunPoints:
                    return TransactionSourceType.InGameStoreGameManiaFunPoints;
                default:
                    Log.Error(LogCategory.Feature, $"InGameStore EvroTecStore: There is no TransactionSourceType for EvroTecPurchaseType: {purchaseType}, will be used default");
                    return TransactionSourceType.InGameStoreFunTimeGems;
            }
        }
    }
}
