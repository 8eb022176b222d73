/*
 * Maps pet store purchase types to the transaction source reported for a payment. All three known
 * box types map to TransactionSourceType.PetStore. Any other value logs an error and still returns
 * PetStore, so the method always returns a value.
 */
using SF.Common.Logging;
using Logger = XLog.Logger;
using BRITEVEX.Payments.API.Model;
using XLog;

namespace BRITEVEX.InGameStore.Model.PetStore {

    public class PetStoreTransactionSourceByPurchaseTypeConverter
        : ITransactionSourceByPurchaseTypeConverter {

        public TransactionSourceType GetTransactionSourceType(
            int purchaseType) {
            // Casting an int to an enum does not check the range, so unknown values reach the
            // default branch.
            var pType = (PetStorePurchaseTypeEnum) purchaseType;

            switch (pType) {
                case PetStorePurchaseTypeEnum.PetStoreBunnyBox:
                case PetStorePurchaseTypeEnum.PetStoreCatBox:
                case PetStorePurchaseTypeEnum.PetStoreDogBox:
                    return TransactionSourceType.PetStore;
                default:
                    Log.Error(LogCategory.Feature,
                        $"InGameStore PetStore: There is no TransactionSourceType for PetStorePurchaseType: {purchaseType}, will be used default");
                    return TransactionSourceType.PetStore;
            }
        }

        private static readonly Logger Log =
            LogManager.Default.GetLogger(nameof(PetStoreTransactionSourceByPurchaseTypeConverter));
    }

}
