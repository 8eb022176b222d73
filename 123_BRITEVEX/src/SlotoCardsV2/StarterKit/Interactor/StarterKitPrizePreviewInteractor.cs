/*
 * Answers prize preview queries from data the loading step stored. Image urls come from dynamic
 * assets storage, keyed by a milestone or user-state asset id plus a name from config. Collectible
 * rewards and the album coin amount come from rewards storage.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
    using System.Collections.Generic;
    using System.Linq;
    using Model.Models;
    using Storage;

    internal class StarterKitPrizePreviewInteractor : IStarterKitPrizePreviewInteractor
    {
        private readonly IStarterKitDynamicAssetsStorage _assetsStorage;
        private readonly IStarterKitUserStateStorage _stateStorage;
        private readonly IStarterKitConfig _config;
        private readonly IStarterKitCollectiblesRewardsStorage _collectiblesRewardsStorage;

        public StarterKitPrizePreviewInteractor(IStarterKitDynamicAssetsStorage assetsStorage,
            IStarterKitUserStateStorage stateStorage,
            IStarterKitConfig config,
            IStarterKitCollectiblesRewardsStorage collectiblesRewardsStorage)
        {
            _assetsStorage = assetsStorage;
            _stateStorage = stateStorage;
            _config = config;
            _collectiblesRewardsStorage = collectiblesRewardsStorage;
        }

        public string GetPrizeBigImageUrlById(int id)
        {
            // Takes the first milestone with this id in the stored user state; an unknown id gives
            // an empty string rather than null.
            var milestone =
                _stateStorage.StarterKitUserState.StarterKitMilestones.FirstOrDefault(m => m.Id == id);

            if (milestone != null)
            {
                return _assetsStorage.GetAssetUrl(milestone.AssetId, _config.MilestoneImageBigAssetName);
            }

            return string.Empty;
        }

        public string GetCardImageByType(string cardName)
        {
            var assetId = _stateStorage.StarterKitUserState.AssetId;
            // The asset name is the config prefix followed directly by cardName, with no
            // separator, under the user state's common asset id.
            return _assetsStorage.GetAssetUrl(assetId, _config.MilestonePrizePreviewCardsPrefix + cardName);
        }

        public IReadOnlyList<StarterKitCollectiblesRewardModel> GetRewardsByPackageId(int packageId)
        {
            var rewards = _collectiblesRewardsStorage.StarterKitCollectiblesRewardsModel.Rewards.Where(r => r.PackageId == packageId)
                .ToList();

            // When no reward matches, the result is null rather than an empty list, so callers
            // must check for null.
            if (rewards.Any())
            {
                return rewards;
            }

            return null;
        }

        public double GetPrizeCoinsAmount()
        {
            // Returns the stored amount as it is; nothing is recomputed here.
            return _collectiblesRewardsStorage.CurrentAlbumRewardAmount;
        }
    }
}
