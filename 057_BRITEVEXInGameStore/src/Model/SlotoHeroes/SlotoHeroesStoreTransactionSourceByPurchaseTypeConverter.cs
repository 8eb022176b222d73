/*
 * Maps SlotoHeroes purchase types to transaction sources: the black box gets
 * SlotoHeroesStoreBlackBox, and every other value, unknown ones included, gets
 * SlotoHeroesStoreBobBox without logging.
 */
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.InGameStore.Model.SlotoHeroes {

    public class SlotoHeroesStoreTransactionSourceByPurchaseTypeConverter : ITransactionSourceByPurchaseTypeConverter {

        public TransactionSourceType GetTransactionSourceType(int purchaseType) {
            return purchaseType == (int) SlotoHeroesStorePurchaseTypeEnum.SlotoHeroesBlackBox
                ? TransactionSourceType.SlotoHeroesStoreBlackBox
                : TransactionSourceType.SlotoHeroesStoreBobBox;
        }
    }

}
