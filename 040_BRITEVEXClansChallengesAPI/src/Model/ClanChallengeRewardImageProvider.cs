/*
 * Resolves custom image URLs for challenge rewards by fetching text assets through the dynamic
 * assets service and keeping one fetch task per asset id. CacheRewardsAssets must be called and
 * awaited first: it drops failed or cancelled entries, starts a fetch for each distinct non-null
 * id not yet held, then waits on every held task. GetImageUrl then reads from that cache
 * synchronously and returns an empty string whenever no usable URL is held. If any held task
 * fails, awaiting CacheRewardsAssets rethrows its exception.
 */
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansChallenges.API.Model.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.DynamicAssets.API;
using XLog;
namespace BRITEVEX.ClansChallenges.API.Model
{
    [Obsolete("Do not use it in new features. Customise your sku images using ISkuIconFactory")]
    internal class ClanChallengeRewardImageProvider : IClanChallengeRewardImageProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClanChallengeRewardImageProvider");

        private readonly IDynamicAssetsService _assetsService;
        /// <summary>
        /// Holds the fetch task rather than its result, so repeated cache calls for the same id
        /// share one request instead of starting another.
        /// </summary>
        private readonly Dictionary<long, Task<string>> _customAssetsToUrlTasks;
        public ClanChallengeRewardImageProvider(IDynamicAssetsService assetsService)
        {
            _assetsService = assetsService;
            _customAssetsToUrlTasks = new Dictionary<long, Task<string>>();
        }
        public async Task CacheRewardsAssets(long?[] assetList)
        {
            // Failed or cancelled requests are dropped so they can be requested again.
            foreach (var failedId in _customAssetsToUrlTasks.Where(pair => pair.Value.IsFaulted || pair.Value.IsCanceled).Select(pair => pair.Key).ToList())
            {
                _customAssetsToUrlTasks.Remove(failedId);
            }

            foreach (var assetId in assetList.Where(asset => asset.HasValue).Select(asset => asset.Value).Distinct())
            {
                // An id that is already held keeps its existing task, whether it is finished or
                // still running.
                if(!_customAssetsToUrlTasks.ContainsKey(assetId))
                {
                   _customAssetsToUrlTasks[assetId] = _assetsService
                        .GetTextAssetWithCache(assetId.ToString(), ClanChallengesAssetsConst.ChallengeRewardCustomImage);
                }
            }
 
            // Awaits all cached tasks, older ones too; earlier failed requests were dropped above.
            await Task.WhenAll(_customAssetsToUrlTasks.Values);
        }

        /// <summary>
        /// Returns the cached custom URL, or an empty string for a null id, an id that was never
        /// cached, a failed fetch or an empty result.
        /// </summary>
        public string GetImageUrl(long? assetId, BundleModel bundleModel)
        {
            var customImageUrl = GetCustomUrl(assetId);
            if (!string.IsNullOrEmpty(customImageUrl))
            {
                return customImageUrl;
            } 
            return string.Empty;
        }

        private string GetCustomUrl(long? assetId)
        {
            if(assetId != null)
            {
                // Result is read only after the faulted and cancelled cases are ruled out, so it
                // does not rethrow. The task is expected to be finished because CacheRewardsAssets
                // was awaited.
                if (_customAssetsToUrlTasks.TryGetValue(assetId.Value, out var imageUrlTask) && !imageUrlTask.IsFaulted && !imageUrlTask.IsCanceled && !string.IsNullOrEmpty(imageUrlTask.Result))
                {
                    Log.Info($"Custom image for reward with assetId:{assetId.Value}. Is OK. Using custom image");
                    return imageUrlTask.Result;
                }
                
                // Reached both for ids that were never cached and for fetches that failed or
                // produced an empty URL.
                Log.Error($"Can not GetCustomUrl. assetId is present:{assetId.Value}. But no cached image url for this asset");
                return string.Empty;
            }
            return string.Empty;
        }
    }
}
