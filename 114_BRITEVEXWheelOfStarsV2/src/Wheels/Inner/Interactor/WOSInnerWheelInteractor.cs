/*
 * Resolves a wedge's reward image URL from the inner-wheel asset manifest, falling back to a
 * multiplier asset when no reward has an asset key. It also stores a winning wedge's URL in
 * mutable game state.
 */
using System.Linq;
using SF.Common.Utils;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Storage;
using XLog;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Inner.Interactor
{
    internal class WOSInnerWheelInteractor : IWOSInnerWheelInteractor
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(WOSInnerWheelInteractor));
        
        private readonly IGameStateStorage _gameStateStorage;
        private readonly IGameStateStorageMutable _gameStateStorageMutable;

        public WOSInnerWheelInteractor(
            IGameStateStorage gameStateStorage,
            IGameStateStorageMutable gameStateStorageMutable)
        {
            _gameStateStorage = gameStateStorage;
            _gameStateStorageMutable = gameStateStorageMutable;
        }

        public string GetRewardImage(WedgeModel wedgeModel)
        {
            // The multiplier counts only when IsInsignificant(0.01) reports false for it.
            var isInternalMultiplier = !wedgeModel.Multiplier.IsInsignificant(0.01);
            // If several rewards carry a non-empty asset key, the last one wins.
            var reward = wedgeModel.Rewards.LastOrDefault(x => !string.IsNullOrEmpty(x.AssetKey));
            
            if (reward == null && !isInternalMultiplier)
            {
                Logger.Warn("Not found reward with asset name");
                return null;
            }
            
            // A keyed reward takes precedence over the multiplier. Example: with no keyed reward,
            // multiplier 12 gives big_multiplier and multiplier 3 gives small_multiplier.
            var assetName = reward != null ?
                reward.AssetKey :
                //it should be static cuz client side asset, if need change - move to meta
                wedgeModel.Multiplier >= 10 ? "big_multiplier" : "small_multiplier";

            var imageUrl =
                _gameStateStorage.AssetsManifestModel.InnerWheelRewardAssetManifestModels.FirstOrDefault(x =>
                    x.AssetKey == assetName);
            // A key missing from the manifest yields null, just as no key and no multiplier do
            // above.
            if (imageUrl == null)
            {
                Logger.Warn("Not found asset manifest for sku " + assetName);
                return null;
            }

            return imageUrl.RewardUrl;
        }

        public void CacheRewardAssetKey(WedgeModel winningWadge)
        {
            var rewardAssetKey = GetRewardImage(winningWadge);
            // What gets stored is the manifest URL returned by GetRewardImage, or null when it
            // found none.
            _gameStateStorageMutable.UpdateInnerWheelWinAssetKey(rewardAssetKey);
        }
    }
}
