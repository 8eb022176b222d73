/*
 * Builds a store bonus model from a regular bonus model plus an active flag.
 */
using BRITEVEX.RegularBonus.API.Model;

namespace BRITEVEX.SlotoStore.Service.StoreBonus.Model.Builder
{
    public interface ISlotoStoreStoreBonusModelBuilder
    {
        SlotoStoreStoreBonusModel Build(RegularBonusModel storeBonus, bool isActive);
    }
}
