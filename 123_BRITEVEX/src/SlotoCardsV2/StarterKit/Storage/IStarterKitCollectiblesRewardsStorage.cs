/*
 * Read-only access to collectibles rewards: the rewards model and the current album reward amount.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Storage
{
    internal interface IStarterKitCollectiblesRewardsStorage
    {
        StarterKitCollectiblesRewardsModel StarterKitCollectiblesRewardsModel { get; }
        double CurrentAlbumRewardAmount { get; }
    }
}
