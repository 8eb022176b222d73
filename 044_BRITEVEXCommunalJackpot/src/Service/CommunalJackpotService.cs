/*
 * Serves the communal jackpot in two ways: pushed messages and on-demand requests. Construction
 * starts two message subscriptions. The builder turns each incoming payload into a model, which is
 * raised through the matching event unless the builder returns its Empty value. Request methods
 * call the API and pass the DTO to the builder. The mini-game lookup also fetches the bundles its
 * wedges refer to. Subscription setup checks the dispose token after each await, so subscriptions
 * made after disposal are released at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using Messaging;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.CommunalJackpot.API;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.CommunalJackpot.API.Service;
using BRITEVEX.CommunalJackpot.Builder;
using BRITEVEX.CommunalJackpot.Dto;
using BRITEVEX.Messaging;

namespace BRITEVEX.CommunalJackpot.Service
{
    public class CommunalJackpotService : DisposableType, ICommunalJackpotService
    {
        /// <summary>
        /// Message topic names for pushed prize-pool and mini-game-ready updates; both
        /// subscriptions ask for the last item to be replayed.
        /// </summary>
        private const string PrizePoolsUpdatedMessage = "communal.prizePool";
        private const string MiniGameAvailableMessage = "communal.gameReady";

        private readonly IRenvatraMessagingService _messagingService;
        private readonly ICommunalJackpotApi _communalJackpotApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ICommunalJackpotModelsBuilder _modelsBuilder;
        private readonly IBundlesService _bundlesService;
        /// <summary>
        /// Stays null until both subscriptions exist, and remains null if disposal is detected
        /// during setup.
        /// </summary>
        private IDisposable[] _subscriptions;

        /// <summary>
        /// Initialised with no-op handlers, so raising an event needs no null check even when
        /// nobody has subscribed.
        /// </summary>
        public event Action<string> MiniGameAvailableAction = b => { };
        public event Action<CommunalJackpotInfoModel> PrizePoolsUpdatedAction = b => { };

        public CommunalJackpotService(ICommunalJackpotApi communalJackpotApi,
            IExecutionStrategies executionStrategies, ICommunalJackpotModelsBuilder modelsBuilder,
            IBundlesService bundlesService, IRenvatraMessagingService messagingService)
        {
            _communalJackpotApi = communalJackpotApi;
            _executionStrategies = executionStrategies;
            _modelsBuilder = modelsBuilder;

            _bundlesService = bundlesService;
            _messagingService = messagingService;

            // SubscribeForUpdates is async void, so it runs without being awaited and the
            // constructor may return before either subscription exists.
            SubscribeForUpdates();
        }

        private async void SubscribeForUpdates()
        {
            var prizePoolsUpdateSubscription = await _messagingService.Messenger
                .Subscribe<CommunalJackpotInfoDto>(OnPrizePoolsUpdated, PrizePoolsUpdatedMessage,
                    MessageReplayMode.ReplayLastItem);

            // The object may be disposed while awaiting; _subscriptions is not set yet, so the new
            // subscription has to be released here or nothing would release it.
            if (DisposeToken.IsCancellationRequested)
            {
                prizePoolsUpdateSubscription.DisposeIfNotNull();
                return;
            }

            var miniGameAvailableSubscription = await _messagingService.Messenger
                .Subscribe<CommunalJackpotMiniGameRewardDto>(OnMiniGameAvailable, MiniGameAvailableMessage,
                    MessageReplayMode.ReplayLastItem);

            // Both subscriptions are released together, because neither has been stored in
            // _subscriptions yet.
            if (DisposeToken.IsCancellationRequested)
            {
                prizePoolsUpdateSubscription.DisposeIfNotNull();
                miniGameAvailableSubscription.DisposeIfNotNull();
                return;
            }

            _subscriptions = new[] {prizePoolsUpdateSubscription, miniGameAvailableSubscription};
        }

        private Task<bool> OnMiniGameAvailable(Message<CommunalJackpotMiniGameRewardDto> data)
        {
            var miniGameReward = _modelsBuilder.BuildMiniGameRewardInfo(data.Payload);
            // When the builder yields its Empty model the event is skipped; the handler reports
            // true either way.
            if (miniGameReward != CommunalJackpotMiniGameRewardModel.Empty)
                MiniGameAvailableAction(miniGameReward.GameId);

            return Task.FromResult(true);
        }

        private Task<bool> OnPrizePoolsUpdated(Message<CommunalJackpotInfoDto> data)
        {
            var jackpotInfo = _modelsBuilder.BuildJackpotInfo(data.Payload);
            if (jackpotInfo != CommunalJackpotInfoModel.Empty)
                PrizePoolsUpdatedAction(jackpotInfo);

            return Task.FromResult(true);
        }

        public Task<CommunalJackpotInfoModel> GetJackpotInfo(string jackpotType)
        {
            // ReturnOnRecoverableException is given null as its fallback and wraps both the API
            // call and model building, so callers should expect a null model.
            return Exec.AsyncBlock(() => GetJackpotInfoInternal(jackpotType))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (CommunalJackpotInfoModel) null))
                .Build();
        }

        private async Task<CommunalJackpotInfoModel> GetJackpotInfoInternal(string jackpotType)
        {
            var jackpotInfo = await _communalJackpotApi.GetJackpotInfo(jackpotType);
            var model = _modelsBuilder.BuildJackpotInfo(jackpotInfo);
            return model;
        }

        public Task<CommunalJackpotMiniGameInfoModel> GetMiniGameInfo(string gameId)
        {
            return Exec.AsyncBlock(() => GetMiniGameInfoInternal(gameId))
                .With(func =>
                    _executionStrategies.ReturnOnRecoverableException(func, (CommunalJackpotMiniGameInfoModel) null))
                .Build();
        }

        private async Task<CommunalJackpotMiniGameInfoModel> GetMiniGameInfoInternal(string gameId)
        {
            var miniGameInfoDto = await _communalJackpotApi.GetMiniGameInfo(gameId);
            // Defaults for a null API result: no bundles are requested, and the builder gets an
            // empty array and an empty list.
            BundleModel[] bundles = Array<BundleModel>.Empty;
            var bundlesIds = new List<String>();

            if (miniGameInfoDto != null)
            {
                // Collects every non-null bundleId across all circles and wedges; a null circles
                // or wedges array adds nothing. Example: wedge ids "a", null, "a" give "a", "a"
                // here, and Distinct below requests only "a".
                miniGameInfoDto.circles?.Each(c =>
                    bundlesIds.AddRange(c.wedges?.Where(w => w.bundleId != null)
                        .Select(w => w.bundleId) ?? Enumerable.Empty<string>()));

                bundles = await _bundlesService.GetBundlesList(bundlesIds.Distinct().ToArray());
            }

            // The builder receives the list of ids before duplicates are removed alongside the
            // fetched bundles, and receives the DTO even when it is null.
            return _modelsBuilder.BuildMiniGameInfo(miniGameInfoDto, bundles, bundlesIds);
        }

        public async Task<CommunalJackpotMiniGameResultModel> PlayMiniGame(string gameId)
        {
            // Only the API call is wrapped, so a recoverable failure leaves the DTO null and the
            // builder still runs on it. Unlike the other requests, exceptions thrown by the
            // builder propagate to the caller.
            var miniGameResultInfoDto = await Exec.AsyncBlock(() => _communalJackpotApi.PlayMiniGame(gameId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null)).Build();

            return _modelsBuilder.BuildMiniGameResultInfo(miniGameResultInfoDto);
        }

        public override void Dispose()
        {
            // Base disposal runs first. Subscriptions created after this point are not in
            // _subscriptions and depend on the DisposeToken checks in SubscribeForUpdates.
            base.Dispose();
            this._subscriptions.DisposeAll();
        }
    }
}
