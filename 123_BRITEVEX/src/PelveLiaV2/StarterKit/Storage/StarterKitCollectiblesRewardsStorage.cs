/*
 * Holds the latest collectibles rewards model and the current album reward amount. Each update
 * replaces the previous value. Until the first update the model is null and the amount is 0.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Storage
{
    internal class StarterKitCollectiblesRewardsStorage : IStarterKitCollectiblesRewardsStorage,
        IStarterKitCollectiblesRewardsStorageMutable
    {
        #region Implementation of IStarterKitCollectiblesRewardsStorage

        public StarterKitCollectiblesRewardsModel StarterKitCollectiblesRewardsModel { get; private set; }

        /// <summary>
        /// Set separately from the model, so the two values can come from different updates.
        /// </summary>
        public double CurrentAlbumRewardAmount { get; private set; }

        public void UpdateCollectiblesRewardsModel(StarterKitCollectiblesRewardsModel model)
        {
            StarterKitCollectiblesRewardsModel = model;
        }

        public void UpdateCurrentRewardAmount(double reward)
        {
            CurrentAlbumRewardAmount = reward;
        }

        #endregion
    }
}
