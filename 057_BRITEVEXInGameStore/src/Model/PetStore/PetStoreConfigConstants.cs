/*
 * Fixed counts and position mapping for the pet store: the gems offer needs one prepared offer,
 * the pet store three, and each box type maps to the offer position that prices it.
 */
namespace BRITEVEX.InGameStore.Model.PetStore {

    public class PetStoreConfigConstants {
        public const int GemsOfferPredefinedOffersAmount = 1;
        public const int PredefinedOffersAmount = 3;

        public static int GetPositionId(PetStorePurchaseTypeEnum purchaseType) {
            switch (purchaseType) {
                case PetStorePurchaseTypeEnum.PetStoreBunnyBox:
                    return 1;
                case PetStorePurchaseTypeEnum.PetStoreCatBox:
                    return 2;
                case PetStorePurchaseTypeEnum.PetStoreDogBox:
                    return 3;
                default:
                    // Any other purchase type maps to 0, which matches only an offer at position
                    // 0.
                    return 0;
            }
        }
    }

}
