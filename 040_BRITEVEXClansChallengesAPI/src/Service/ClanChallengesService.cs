/*
 * Fetches clan challenges from the API and turns them into models. The list path requests assets
 * for each challenge whose feature has a provider and whose asset id is non-zero, awaits those
 * requests together, and passes the DTOs and assets to the builder. The single-challenge path
 * builds a not-started model when challengeStartsInMillis is positive; otherwise it loads assets
 * and rewards concurrently before building the full model. API calls yield null on recoverable
 * errors, and each null or empty result is logged and mapped to an empty array or the shared empty
 * ChallengeFullModel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.ClansChallenges.API.Api;
using BRITEVEX.ClansChallenges.API.Model;
using BRITEVEX.ClansChallenges.API.Model.Dto;
using BRITEVEX.ClansChallenges.API.Public;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansChallenges.API.Public.Service;
using XLog;

namespace BRITEVEX.ClansChallenges.API.Service
{
    internal class ClanChallengesService : IClanChallengesService
    {
        private readonly IClanChallengesApi _api;
        private readonly IClanChallengesBuilder _builder;
        private readonly IExecutionStrategies _executionStrategies;
        /// <summary>
        /// For each feature, the first provider in this sequence whose CanProvide accepts it is
        /// used.
        /// </summary>
        private readonly IEnumerable<IClanChallengesAssetsProvider> _assetsProviders;
        private readonly IClanChallengesRewardProvider _rewardProvider;

        private static readonly Logger Log = LogManager.Default.GetLogger("ClanChallengesService");

        public ClanChallengesService(IClanChallengesApi api, IClanChallengesBuilder builder,
            IExecutionStrategies executionStrategies, IEnumerable<IClanChallengesAssetsProvider> assetsProviders, IClanChallengesRewardProvider rewardProvider)
        {
            _api = api;
            _builder = builder;
            _executionStrategies = executionStrategies;
            _assetsProviders = assetsProviders;
            _rewardProvider = rewardProvider;
        }

        public async Task<IChallengeShortModel[]> GetShortChallengesList(string clanId, ClanChallengesFeatureType[] features)
        {
            var challengesDto = await Exec.AsyncBlock(() => _api.GetChallengesList(clanId, features)
                )
                .With(f => _executionStrategies.ReturnOnRecoverableException(f, null))
                .Build();

            if (challengesDto == null)
            {
                Log.Error("Return empty ChallengeModel[] because result is null");
                return Array<IChallengeShortModel>.Empty;
            }

            var challengesList = challengesDto.challenges;
            if (challengesList.IsNullOrEmpty())
            {
                Log.Error("Return empty ChallengeModel[] because result.challenges.IsNullOrEmpty()");
                return Array<IChallengeShortModel>.Empty;
            }

            var assets = await ProvideAssetsIfNeeded(challengesList);
            if (assets == null)
            {
                Log.Error("Return empty ChallengeModel[] because assets == null");
                return Array<IChallengeShortModel>.Empty;
            }

            // Challenges without a provider, an asset id or a usable result add no entry, so
            // assets is not aligned by index with challengesList.
            return _builder.BuildShortList(challengesList, assets);
        }

        /// <summary>
        /// Starts every asset request before awaiting any, so they run concurrently. A faulted task
        /// makes the await throw. Null and Empty results are dropped afterwards, and the method
        /// returns an empty array when no challenge needs assets.
        /// </summary>
        private async Task<ChallengeAssetsModel[]> ProvideAssetsIfNeeded(ChallengeDto[] challengesList)
        {
            var assetsTasks = new List<Task<ChallengeAssetsModel>>();

            foreach (var challengeDto in challengesList)
            {
                var provideAssetsTask = GetAssetModelTask(challengeDto);
                if (provideAssetsTask != null)
                {
                    assetsTasks.Add(provideAssetsTask);
                }
            }

            if (assetsTasks.IsNullOrEmpty())
            {
                return Array<ChallengeAssetsModel>.Empty;                
            }

            await Task.WhenAll(assetsTasks);
            return assetsTasks.Where(t => t.Result != null && t.Result != ChallengeAssetsModel.Empty)
                .Select(t => t.Result)
                .ToArray();
        }

        /// <summary>
        /// Returns null instead of a task when no provider accepts the feature or the asset id is
        /// 0. Unrecognised feature text is first mapped to Unknown, so a provider that accepts
        /// Unknown is still chosen.
        /// </summary>
        private Task<ChallengeAssetsModel> GetAssetModelTask(ChallengeDto challengeDto)
        {
            var featureType = ClanChallengesFeatureTypeConverter.ConvertToFeatureType(challengeDto.feature);
            var assetsProvider = _assetsProviders.FirstOrDefault(provider => provider.CanProvide(featureType));
            if (assetsProvider == null)
            {
                Log.Info($"No assets provider for feature:{challengeDto.feature}");
                return null;
            }

            var assetId = challengeDto.assetId;
            if (assetId == 0)
            {
                Log.Error($"No assetId for feature:{challengeDto.feature}. Can not get assets");
                return null;
            }

            // Providers receive the numeric asset id as its decimal string.
            return assetsProvider.Provide($"{assetId}");
        }

        public async Task<ChallengeFullModel> GetFullChallenge(string clanId, string challengeId)
        {
            var result = await GetChallengeDto(clanId, challengeId);

            if (result == null)
            {
                Log.Error("Return empty one ChallengeModel because dto is null");
                return ChallengeFullModel.GetEmpty();
            }

            // A positive start delay skips the asset and reward loading and builds a not-started
            // model.
            if (result.challengeStartsInMillis > 0)
                return BuildNoStartedChallenge(result);

            // A completed Empty task stands in when no asset request applies, so WhenAll works
            // unchanged and the model is built with empty assets.
            var assetTask = GetAssetModelTask(result) ?? Task.FromResult(ChallengeAssetsModel.Empty);
            var rewardTask = _rewardProvider.Provide(result);

            await Task.WhenAll(assetTask, rewardTask);

            // Either task finishing with null aborts the whole build.
            if (assetTask.Result == null || rewardTask.Result == null)
            {
                Log.Error("Return empty one ChallengeModel because assetTask.Result == null || rewardTask.Result == null");
                return ChallengeFullModel.GetEmpty();
            }

            return _builder.BuildFull(result, assetTask.Result, rewardTask.Result);
        }

        private ChallengeFullModel BuildNoStartedChallenge(ChallengeDto challengeDto)
        {
            return _builder.BuildNotStartedFull(challengeDto);
        }

        private Task<ChallengeDto> GetChallengeDto(string clanId, string challengeId)
        {
            return Exec.AsyncBlock(() => _api.GetChallenge(clanId, challengeId))
                .With(f => _executionStrategies.ReturnOnRecoverableException(f, null))
                .Build();
        }
    }
}
