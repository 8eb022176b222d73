/*
 * Adds setters to the read-only collectibles rewards storage, one for the whole model and one for
 * the current reward amount.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Storage
{
    internal interface IStarterKitCollectiblesRewardsStorageMutable : IStarterKitCollectiblesRewardsStorage
    {
        void UpdateCollectiblesRewardsModel(StarterKitCollectiblesRewardsModel model);
        void UpdateCurrentRewardAmount(double reward);
    }
}
