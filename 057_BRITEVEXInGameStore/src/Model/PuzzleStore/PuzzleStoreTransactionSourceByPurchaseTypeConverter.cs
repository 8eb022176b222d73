/*
 * Maps puzzle store purchase types to a transaction source. The panda, koala and tiger boxes all
 * give TransactionSourceType.PuzzleStore. Any other value is logged as an error and falls back to
 * the same PuzzleStore source, so callers always get a value.
 */
using SF.Common.Logging;
using Logger = XLog.Logger;
using BRITEVEX.Payments.API.Model;
using XLog;

namespace BRITEVEX.InGameStore.Model.PuzzleStore {

    public class PuzzleStoreTransactionSourceByPurchaseTypeConverter
        : ITransactionSourceByPurchaseTypeConverter {

        public TransactionSourceType GetTransactionSourceType(int purchaseType) {
            // The int-to-enum cast accepts any value, so out-of-range types end in the default
            // branch.
            var pType = (PuzzleStorePurchaseTypeEnum) purchaseType;

            switch (pType) {
                case PuzzleStorePurchaseTypeEnum.PuzzleStorePandaBox:
                case PuzzleStorePurchaseTypeEnum.PuzzleStoreKoalaBox:
                case PuzzleStorePurchaseTypeEnum.PuzzleStoreTigerBox:
                    return TransactionSourceType.PuzzleStore;
                default:
                    Log.Error(LogCategory.Feature,
                        $"InGameStore PuzzleStore: There is no TransactionSourceType for PuzzleStorePurchaseType: {purchaseType}, will be used default");
                    return TransactionSourceType.PuzzleStore;
            }
        }

        private static readonly Logger Log =
            LogManager.Default.GetLogger(nameof(PuzzleStoreTransactionSourceByPurchaseTypeConverter));
    }

}
