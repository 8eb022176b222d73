/*
 * Fetches cached media URLs for one asset key. It gets the "background" asset first, then every
 * other asset name under that key as a reward asset, and writes each URL into the benefits assets
 * storage. It returns false on cancellation or when the reward lookup gives null, and true
 * otherwise.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.WhammyMinigame.Game.Service.Storage;

namespace BRITEVEX.WhammyMinigame.Game.Loading.Interactor
{
    public class WhammyMinigameBenefitsAssetsLoader : IWhammyMinigameBenefitsAssetsLoader
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IWhammyMinigameBenefitsAssetsStorage _assetsStorage;

        public WhammyMinigameBenefitsAssetsLoader(
            IDynamicAssetsService dynamicAssetsService,
            IWhammyMinigameBenefitsAssetsStorage assetsStorage)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _assetsStorage = assetsStorage;
        }

        public async Task<bool> LoadAssets(string assetKey, CancellationToken token)
        {
            var background = await _dynamicAssetsService.GetMediaUrlAssetWithCache(assetKey, "background", token);
            if(token.IsCancellationRequested) return false;
            // The background URL is stored before the reward lookup, so a later false result can
            // leave storage partly filled.
            _assetsStorage.BackgroundUrl = background;
            
            // Leaving out "background" keeps it out of the reward URL map.
            var rewardAssetNames = _dynamicAssetsService.GetAssetNames(new[] { assetKey }).Where(name => name != "background").ToArray();
            var rewardAssets = await _dynamicAssetsService.GetMediaUrlAssetsWithCache(assetKey, rewardAssetNames, token, true);
            if(rewardAssets == null || token.IsCancellationRequested) return false;
            foreach (var kvp in rewardAssets)
            {
                _assetsStorage.SetRewardAssetUrl(kvp.Key, kvp.Value);
            }
            
            return true;
        }
    }
}
