/*
 * Pet store box kinds, valued 0 to 2 in declared order.
 */
namespace BRITEVEX.InGameStore.Model.PetStore {
    public enum PetStorePurchaseTypeEnum
    {
        PetStoreBunnyBox,
        PetStoreCatBox,
        PetStoreDogBox
    }
}
