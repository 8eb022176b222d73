/*
 * Puzzle store constants: exactly three prepared offers are expected, and each box type maps to
 * the offer position that prices it. The class is abstract and holds only static members.
 */
namespace BRITEVEX.InGameStore.Model.PuzzleStore {

    public abstract class PuzzleStoreConfigConstants {
        public const int PredefinedOffersAmount = 3;

        public static int GetPositionId(PuzzleStorePurchaseTypeEnum purchaseType) {
            switch (purchaseType) {
                case PuzzleStorePurchaseTypeEnum.PuzzleStorePandaBox:
                    return 1;
                case PuzzleStorePurchaseTypeEnum.PuzzleStoreKoalaBox:
                    return 2;
                case PuzzleStorePurchaseTypeEnum.PuzzleStoreTigerBox:
                    return 3;
                default:
                    // Other values map to 0, which matches only an offer at position 0.
                    return 0;
            }
        }
    }

}
