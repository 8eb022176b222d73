/*
 * Collects a clan challenge reward on the server and turns the returned bundle data into a
 * BundleModel. Collect logs an analytics click event, calls the reward API through a strategy that
 * yields null on recoverable errors, and then builds the model with the bundles builder. A null
 * response or an unbuildable bundle is logged and gives BundleModel.Empty.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Analytics.EventStreaming.Events;
using Core.Utils;
using Linq.Extras;
using SF.Common.Utils;
using BRITEVEX.Analytics;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansChallenges.API.Api;
using BRITEVEX.ClansChallenges.API.Public.Service;
using XLog;

namespace BRITEVEX.ClansChallenges.API.Service
{
    internal class ClanChallengesRewardService : IClanChallengesRewardService
    {
        private readonly IClanChallengesRewardApi _api;
        private readonly IBundlesModelBuilder _bundlesModelBuilder;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly RenvatraAnalytics _analytics;

        private static readonly Logger Log = LogManager.Default.GetLogger("ClanChallengesRewardService");

        public ClanChallengesRewardService(IClanChallengesRewardApi api, IBundlesModelBuilder bundlesModelBuilder, IExecutionStrategies executionStrategies, RenvatraAnalytics analytics)
        {
            _api = api;
            _bundlesModelBuilder = bundlesModelBuilder;
            _executionStrategies = executionStrategies;
            _analytics = analytics;
        }

        public async Task<BundleModel> Collect(string clanId, string challengeId, string rewardId)
        {
            // The event is sent before the request, so it is recorded even when collection fails.
            _analytics.LogEvent(ES.ClanChallengesArenaCollectRewardClickedEvent(challengeId, clanId, rewardId));

            // Recoverable failures become the null passed here, which the check below treats as a
            // failed response. Other exceptions reach the caller.
            var bundleDto = await Exec.AsyncBlock(() => _api.Collect(clanId, challengeId, rewardId))
                .With(f => _executionStrategies.ReturnOnRecoverableException(f, null))
                .Build();

            if (bundleDto == null)
            {
                Log.Error($"Collect reward failed! Response error. clanId:{clanId}, challengeId:{challengeId}, rewardId:{rewardId}");
                return BundleModel.Empty;
            }

            var bundleModelArray = await _bundlesModelBuilder.BuildBundlesModelList(new[] { bundleDto });

            if (bundleModelArray.IsNullOrEmpty())
            {
                Log.Error($"Collect reward failed! Can not build received BundleModel. clanId:{clanId}, challengeId:{challengeId}, rewardId:{rewardId}");
                return BundleModel.Empty;
            }

            // Only the first built model is used because exactly one DTO was sent.
            return bundleModelArray.First();
        }
    }
}
