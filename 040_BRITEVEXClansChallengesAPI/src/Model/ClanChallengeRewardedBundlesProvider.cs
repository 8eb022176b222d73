/*
 * Builds bundle models for challenge rewards through the bundles model builder and caches them by
 * reward id, so they can later be read synchronously. CacheRewardedBundles drops failed builds,
 * starts one build for each reward that has a response and an id and is not yet cached, then
 * returns a task covering every cached build. GetRewardedBundle should only be called once that
 * task has completed. It returns BundleModel.Empty for an empty id, an uncached id, a build still
 * running or a failed build, and it evicts failed builds so the next cache call retries them.
 */
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansChallenges.API.Model.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne;
using XLog;

namespace BRITEVEX.ClansChallenges.API.Model
{
    internal class ClanChallengeRewardedBundlesProvider : IClanChallengeRewardedBundlesProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClanChallengeRewardedBundlesProvider");

        private readonly IBundlesModelBuilder _bundlesModelBuilder;
        /// <summary>
        /// Stores the build task so that repeated cache calls for one reward id share a single
        /// build.
        /// </summary>
        private readonly Dictionary<string, Task<BundleModel>> _cachedBundleModels;

        public ClanChallengeRewardedBundlesProvider(IBundlesModelBuilder bundlesModelBuilder)
        {
            _bundlesModelBuilder = bundlesModelBuilder;
            _cachedBundleModels = new Dictionary<string, Task<BundleModel>>();
        }

        /// <summary>
        /// Null or empty input returns a completed task without touching the cache, so failed
        /// entries stay until the next non-empty call.
        /// </summary>
        public Task CacheRewardedBundles(ChallengeRewardDto[] challengeRewardListDto)
        {
            if (challengeRewardListDto.IsNullOrEmpty())
            {
                Log.Error("Can not CacheRewardedBundles, challengeRewardListDto IsNullOrEmpty");
                return Task.CompletedTask;
            }

            // Failed or cancelled builds are dropped so they can be built again.
            foreach (var failedId in _cachedBundleModels.Where(pair => pair.Value.IsFaulted || pair.Value.IsCanceled).Select(pair => pair.Key).ToList())
            {
                _cachedBundleModels.Remove(failedId);
            }

            // Rewards with no response or an empty id are skipped without logging. When ids
            // repeat, the first reward's build is kept because of the ContainsKey check.
            foreach (var reward in challengeRewardListDto.Where(reward => reward.rewardResponse != null && !string.IsNullOrEmpty(reward.rewardId)))
            {
                if (!_cachedBundleModels.ContainsKey(reward.rewardId))
                {
                    _cachedBundleModels[reward.rewardId] = _bundlesModelBuilder.BuildBundleModel(reward.rewardResponse);
                }
            }

            // Waits on every cached task, including ones from earlier calls (failed ones were dropped
            // above), so callers that await this can read any cached bundle synchronously.
            return Task.WhenAll(_cachedBundleModels.Values);
        }

        public BundleModel GetRewardedBundle(string rewardId)
        {
            if (string.IsNullOrEmpty(rewardId))
            {
                Log.Info("rewardId IsNullOrEmpty. Returning BundleModel.Empty");
                return BundleModel.Empty;
            }

            if (!_cachedBundleModels.TryGetValue(rewardId, out var bundleModelTask))
            {
                Log.Info($"Rewarded bundle for rewardId={rewardId} is not cached. Reward not collected yet, or CacheRewardedBundles call missed. Returning BundleModel.Empty");
                return BundleModel.Empty;
            }

            // Returning Empty here avoids reading Result, which would block until the build
            // finished.
            if (!bundleModelTask.IsCompleted)
            {
                Log.Error($"Caching Task for rewardId={rewardId} is not completed! Probably CacheRewardedBundles not awaited before call! Returning BundleModel.Empty");
                return BundleModel.Empty;
            }

            if (bundleModelTask.IsFaulted || bundleModelTask.IsCanceled)
            {
                Log.Error($"Caching Task for rewardId={rewardId} did not succeed. Returning BundleModel.Empty");
                // Evicting the failed entry lets a later CacheRewardedBundles call build it again.
                _cachedBundleModels.Remove(rewardId);
                return BundleModel.Empty;
            }

            return bundleModelTask.Result;
        }
    }
}
