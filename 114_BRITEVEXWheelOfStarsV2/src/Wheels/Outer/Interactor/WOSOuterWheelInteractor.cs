/*
 * Finds the image URL for an outer-wheel wedge. It takes the wedge's reward that has an asset key,
 * finds the matching entry in the outer-wheel asset manifest, and returns that entry's RewardUrl,
 * or logs a warning and returns null when either step finds nothing.
 */
using XLog;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Storage;
using System.Linq;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Outer.Interactor
{
    internal class WOSOuterWheelInteractor : IWOSOuterWheelInteractor
    {
        private readonly IGameStateStorage _gameStateStorage;
        private static readonly Logger Logger =
            LogManager.Default.GetLogger("WOSInnerWheelInteractor", null);

        public WOSOuterWheelInteractor(IGameStateStorage gameStateStorage)
        {
            _gameStateStorage = gameStateStorage;
        }

        public string GetRewardImage(WedgeModel wedgeModel)
        {
            // LastOrDefault means that when several rewards carry an asset key, the last one
            // decides the image.
            var reward = wedgeModel.Rewards.LastOrDefault(x => !string.IsNullOrEmpty(x.AssetKey));
            if (reward == null)
            {
                Logger.Warn("Not found reward with asset image");
                return null;
            }

            // Only the outer-wheel manifest list is searched, and the first entry with the same
            // key wins.
            var assetModel = _gameStateStorage.AssetsManifestModel.OuterWheelRewardAssetManifestModels
                .FirstOrDefault(x => x.AssetKey == reward.AssetKey);

            if (assetModel == null)
            {
                Logger.Warn($"Not found asset manifest for reward with Sku {reward.SkuId}");
                return null;
            }

            return assetModel.RewardUrl;
        }
    }
}
