/*
 * Writes into starter kit collectibles rewards storage: either the whole rewards model, or only
 * the current reward amount as a double.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
    internal interface IStarterKitCollectiblesRewardsStorageMutator
    {
        void UpdateStorage(StarterKitCollectiblesRewardsModel starterKitCollectiblesRewardsModel);
        void UpdateCurrentRewardAmount(double reward);
    }
}
