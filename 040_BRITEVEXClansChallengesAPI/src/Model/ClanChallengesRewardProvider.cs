/*
 * Turns challenge DTOs into reward models, either for a list keyed by challenge id or for one
 * challenge. Each path starts three tasks at once and awaits them all before building. The tasks
 * load bundle models for the distinct bundle ids, cache reward images for Communal challenges, and
 * cache rewarded bundles. Building pairs each valid reward with its bundle model by bundle id and
 * looks up its rewarded bundle by reward id. For Communal challenges it also asks the image
 * provider for a URL. Invalid rewards, and rewards with no matching bundle, are logged and skipped
 * instead of failing the whole build.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Ext;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansChallenges.API.Model.Dto;
using BRITEVEX.ClansChallenges.API.Public;
using BRITEVEX.ClansChallenges.API.Public.Model;
using XLog;

namespace BRITEVEX.ClansChallenges.API.Model
{
    internal class ClanChallengesRewardProvider : IClanChallengesRewardProvider
    {
        private readonly IBundlesService _bundlesService;
        private readonly IClanChallengeRewardImageProvider _customImageProvider;
        private readonly IClanChallengeRewardedBundlesProvider _rewardedBundlesProvider;
        private static readonly Logger Log = LogManager.Default.GetLogger("ClanChallengesRewardProvider");

        public ClanChallengesRewardProvider(IBundlesService bundlesService,
                                            IClanChallengeRewardImageProvider customImageProvider,
                                            IClanChallengeRewardedBundlesProvider rewardedBundlesProvider)
        {
            _bundlesService = bundlesService;
            _customImageProvider = customImageProvider;
            _rewardedBundlesProvider = rewardedBundlesProvider;
        }

        /// <summary>
        /// Returns an empty dictionary when the input is null or empty, or when bundle loading
        /// yields null. Otherwise it holds one entry per non-null challenge that has rewards. A
        /// repeated challengeId overwrites the earlier entry through the indexer.
        /// </summary>
        public async Task<Dictionary<string, ChallengeRewardModel[]>> ProvideList(ChallengeDto[] challengeListDto)
        {
            var result = new Dictionary<string, ChallengeRewardModel[]>();
            if (challengeListDto.IsNullOrEmpty())
            {
                Log.Error("Can not build Dictionary<string, ChallengeRewardModel[]>. challengeListDto.IsNullOrEmpty");
                return result;
            }

            // Rewards of all challenges are flattened; a null challenge or a null rewards array
            // adds nothing. Null reward entries can remain, and GetBundleModels and
            // IsRewardDtoValid pass over them.
            var rewardList = challengeListDto.SelectMany(challenge => challenge?.rewards ?? Enumerable.Empty<ChallengeRewardDto>()).ToArray();
            var bundleModelsTask = GetBundleModels(rewardList);
            var cacheRewardsAssetsIfNeededTask = CacheRewardsAssetsIfNeeded(challengeListDto);
            var bundlesCachingTask = _rewardedBundlesProvider.CacheRewardedBundles(rewardList);

            // BuildRewardModels calls GetRewardedBundle and GetImageUrl synchronously, so both
            // caching tasks are finished before those lookups run. If any task faults, WhenAll
            // rethrows and nothing is returned.
            await Task.WhenAll(bundleModelsTask, cacheRewardsAssetsIfNeededTask, bundlesCachingTask);

            if (bundleModelsTask.Result == null)
            {
                Log.Error("Can not build Dictionary<string, ChallengeRewardModel[]>. bundleModelsTask.Result == null");
                return result;
            }

            foreach (var challengeDto in challengeListDto)
            {
                // A challenge without rewards gets no key at all, so callers see a missing entry
                // rather than an empty array.
                if (challengeDto == null || challengeDto.rewards.IsNullOrEmpty())
                {
                    Log.Error(
                        "Can not build ChallengeRewardModels. challengeDto == null || challengeDto.rewards.IsNullOrEmpty");
                    continue;
                }

                // Only Communal changes how models are built: it is the one feature that gets an
                // image URL.
                var feature = ClanChallengesFeatureTypeConverter.ConvertToFeatureType(challengeDto.feature);
                var rewardModels = BuildRewardModels(challengeDto.rewards, bundleModelsTask.Result, feature);
                result[challengeDto.challengeId] = rewardModels;
            }

            return result;
        }

        /// <summary>
        /// Collects the asset ids of rewards in Communal challenges only; null asset ids are kept.
        /// For example, a Communal challenge with assetIds 5 and null plus a Mascot challenge with
        /// 7 gives [5, null]. With no ids it returns a completed task, so Task.WhenAll can still
        /// await it.
        /// </summary>
        private Task CacheRewardsAssetsIfNeeded(ChallengeDto[] challengeListDto)
        {
            var assetList =
                challengeListDto.Where(challenge =>
                                           challenge != null &&
                                           ClanChallengesFeatureTypeConverter.ConvertToFeatureType(challenge.feature) == ClanChallengesFeatureType.Communal)
                                .SelectMany(challenge => challenge.rewards ?? Enumerable.Empty<ChallengeRewardDto>())
                                .Where(reward => reward != null)
                                .Select(reward => reward.assetId)
                                .ToArray();

            if (!assetList.IsNullOrEmpty())
            {
                return _customImageProvider.CacheRewardsAssets(assetList);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Follows the same steps as ProvideList for a single challenge, returning an empty array
        /// on bad input. The challenge is wrapped in a one-element array so
        /// CacheRewardsAssetsIfNeeded can be reused.
        /// </summary>
        public async Task<ChallengeRewardModel[]> Provide(ChallengeDto challengeDto)
        {
            if (challengeDto == null || challengeDto.rewards.IsNullOrEmpty())
            {
                Log.Error("Can not build ChallengeRewardModels. challengeDto == null || challengeDto.rewards.IsNullOrEmpty");
                return Array<ChallengeRewardModel>.Empty;
            }

            var rewardsDtoList = challengeDto.rewards;

            var bundleModelsTask = GetBundleModels(rewardsDtoList);
            var cacheRewardsAssetsIfNeededTask = CacheRewardsAssetsIfNeeded(new[] { challengeDto });
            var bundlesCachingTask = _rewardedBundlesProvider.CacheRewardedBundles(rewardsDtoList);

            await Task.WhenAll(bundleModelsTask, cacheRewardsAssetsIfNeededTask, bundlesCachingTask);

            if (bundleModelsTask.Result == null)
            {
                Log.Error("Can not build Dictionary<string, ChallengeRewardModel[]>. bundleModelsTask.Result == null");
                return Array<ChallengeRewardModel>.Empty;
            }

            var feature = ClanChallengesFeatureTypeConverter.ConvertToFeatureType(challengeDto.feature);
            return BuildRewardModels(rewardsDtoList, bundleModelsTask.Result, feature);
        }

        /// <summary>
        /// Bundle ids are de-duplicated, and null or empty ones are dropped. Rewards with ids "b1",
        /// "b1", "" and a null reward give ["b1"]. The array is passed to the bundle service even
        /// when it is empty.
        /// </summary>
        private Task<BundleModel[]> GetBundleModels(IEnumerable<ChallengeRewardDto> rewardList)
        {
            var bundleIdList = rewardList.Select(reward => reward?.bundleId)
                                         .Where(bundleId => !string.IsNullOrEmpty(bundleId))
                                         .Distinct()
                                         .ToArray();

            return _bundlesService.GetBundlesList(bundleIdList);
        }

        /// <summary>
        /// Output keeps the order of rewardList, minus skipped rewards. Each reward searches
        /// bundleModelList linearly, so the cost is rewards times bundles. In the list path,
        /// bundleModelList holds the bundles of every challenge.
        /// </summary>
        private ChallengeRewardModel[] BuildRewardModels(ChallengeRewardDto[] rewardList,
                                                         BundleModel[] bundleModelList,
                                                         ClanChallengesFeatureType feature)
        {
            var rewardBundleModels = new List<ChallengeRewardModel>(rewardList.Length);

            foreach (var reward in rewardList)
            {
                if (!IsRewardDtoValid(reward))
                {
                    Log.Error("Failed to build ChallengeRewardModel. reward is invalid");
                    continue;
                }

                // The rewarded bundle is fetched before the bundle check. It is later compared
                // with BundleModel.Empty to decide which bundle the image provider sees.
                var rewardBundle = _rewardedBundlesProvider.GetRewardedBundle(reward.rewardId);
                
                var challengeBundle = bundleModelList.FirstOrDefault(bundle => bundle.Id == reward.bundleId);
                if (challengeBundle == null)
                {
                    Log.Error("Failed to build ChallengeRewardModel. No bundleModel for bundleId:" + reward.bundleId);
                    continue;
                }
                // Non-Communal rewards keep this empty string as their image URL.
                var bundleImageUrl = string.Empty;

                if (feature == ClanChallengesFeatureType.Communal)
                {
                    // The image provider gets the rewarded bundle when it differs from
                    // BundleModel.Empty, and the challenge bundle otherwise.
                    bundleImageUrl = _customImageProvider.GetImageUrl(reward.assetId, rewardBundle != BundleModel.Empty ? rewardBundle : challengeBundle);
                    if (string.IsNullOrEmpty(bundleImageUrl))
                    {
                        // A missing custom icon is logged only at Info level, and the model is
                        // still built with an empty URL.
                        Log.Info("Build ChallengeRewardModel. No custom icon for bundleId:" + reward.bundleId);
                    }
                }

                var challengeRewardModel =
                    new ChallengeRewardModel(
                        reward.bundleId,
                        reward.progressPosition,
                        reward.rewardId,
                        reward.milestoneId,
                        bundleImageUrl,
                        challengeBundle,
                        rewardBundle);

                rewardBundleModels.Add(challengeRewardModel);
            }

            return rewardBundleModels.ToArray();
        }

        /// <summary>
        /// A reward is rejected if it is null, has no bundle id, or has a negative
        /// progressPosition. A DTO whose progressPosition was never set keeps its int.MinValue
        /// default and fails here; position 0 passes.
        /// </summary>
        private bool IsRewardDtoValid(ChallengeRewardDto rewardDto)
        {
            if (rewardDto == null)
            {
                Log.Error("ClanChallengesRewardsDto is null. Skipping this reward");
                return false;
            }

            if (string.IsNullOrEmpty(rewardDto.bundleId))
            {
                Log.Error("rewardDto.bundleId IsNullOrEmpty. Skipping this reward");
                return false;
            }

            if (rewardDto.progressPosition < 0)
            {
                Log.Error("rewardDto.progressPosition < 0. Skipping this reward");
                return false;
            }

            return true;
        }
    }
}
