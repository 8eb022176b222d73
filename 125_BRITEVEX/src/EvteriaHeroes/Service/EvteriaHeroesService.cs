/*
 * Connects the server messaging channel and the API for the feature. The constructor starts an
 * async chain that subscribes to four topics one after another. Each incoming payload is
 * validated; init data and probability points are also cached, and then the payload is forwarded
 * through an event. Each event starts with an empty handler, so it can be raised without a null
 * check. ConfirmWatermarks calls the API and logs whether it succeeded. Dispose releases the
 * stored subscriptions, and the subscribing chain checks the dispose token after every await.
 */
using SF.Common.Logging;
using SF.Core;
using BRITEVEX.Messaging;
using BRITEVEX.SlotoHeroes.API;
using BRITEVEX.SlotoHeroes.Data.Messaging;
using System;
using System.Threading.Tasks;
using EventBus.Events.Data;
using Linq.Extras;
using Monosyne.Ext;
using XLog;
using CommunicationException = ApiCommunication.Exceptions.BadResponseException;

namespace BRITEVEX.SlotoHeroes.Service
{
    /// <summary>
    /// Service for module's events passing
    /// </summary>
    public class SlotoHeroesService : SF.Common.Utils.DisposableType, ISlotoHeroesService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoHeroesService));
        
        /// <summary>
        /// The empty default handlers keep these events non-null even when nobody subscribes.
        /// </summary>
        public event Action OnInitMessageReceived = () => { };
        public event Action<SlotoHeroesWatermarksDto> OnWatermarksMessageReceived = _ => { };
        public event Action<SlotoHeroesProbabilityDataPointsDto> OnProbabilityMessageReceived = _ => { };
        public event Action<SlotoHeroesLootBoxCreatedDto> OnLootBoxCreatedMessageReceived = _ => { };

        private readonly ISlotoHeroesApi _api;
        private readonly SF.Common.Utils.IExecutionStrategies _executionStrategies;
        private readonly IRenvatraMessagingService _messagingService;

        /// <summary>
        /// Stays null until all four subscriptions have completed.
        /// </summary>
        private System.IDisposable[] _messagingSubscriptions;
        private SlotoHeroesInitDto _initDataCache;
        private SlotoHeroesProbabilityDataPointsDto _probabilityDataCache;

        public SlotoHeroesService(
            ISlotoHeroesApi api,
            SF.Common.Utils.IExecutionStrategies executionStrategies,
            IRenvatraMessagingService messagingService)
        {
            _api = api;
            _executionStrategies = executionStrategies;
            _messagingService = messagingService;

            // This is async void, so the constructor returns before any subscription is active.
            // Any exception thrown inside is not seen by the caller.
            SubscribeToMessaging();
        }

        public async Task<UnitSerializable> ConfirmWatermarks(string confirmWatermarkGuid, string clientSpinGuid)
        {
            // The API call is wrapped with execution strategies for NoResponseException and
            // BadResponseException, each given ExecutionResult.Error as its fallback value.
            var result = await global::Core.Utils.Exec.AsyncBlock(async () =>
            {
                await _api.ConfirmWatermarks(confirmWatermarkGuid, clientSpinGuid);
                return ExecutionResult.Success;
            })
                .With(f => _executionStrategies.ReturnOnException<global::ApiCommunication.Network.NoResponseException, ExecutionResult>(f, ExecutionResult.Error))
                .With(f => _executionStrategies.ReturnOnException<CommunicationException, ExecutionResult>(f, ExecutionResult.Error))
                .Build();

            // The result is only logged. The caller gets UnitSerializable.Nothing on both paths.
            switch (result)
            {
                case ExecutionResult.Success:
                    Log.Info(LogCategory.Application | LogCategory.Feature | LogCategory.Api, "SlotoHeroes: Returned watermark confirm response success");
                    break;
                case ExecutionResult.Error:
                    Log.Error(LogCategory.Application | LogCategory.Feature | LogCategory.Api, "SlotoHeroes: Returned watermark confirm response with error");
                    break;
            }

            return UnitSerializable.Nothing;
        }
        
        /// <summary>
        /// Returns null, and logs an error, until the first valid activemachines message arrives.
        /// </summary>
        public SlotoHeroesInitDto GetInitDataFromCache()
        {
            if (_initDataCache == null)
            {
                Log.Error(LogCategory.Feature, $"initDataCache is null");
                return null;
            }
            
            return _initDataCache;
        }
        
        public SlotoHeroesProbabilityDataPointsDto GetProbabilityDataFromCache()
        {
            // Null until the first valid startgame message arrives. Unlike the init cache, it logs
            // nothing.
            return _probabilityDataCache;
        }
        
        //Subscriptions
        #region Subscriptions

        private async void SubscribeToMessaging()
        {
            // This first subscription uses the default replay mode, while the other three request
            // EnabledWithLatestDelivery.
            var activeMachinesSubscription = await _messagingService.Messenger.Subscribe<SlotoHeroesInitDto>(
                "slotoheroes.activemachines",
                OnLobbyInitMessageReceived);

            // The service may have been disposed during the await. Because _messagingSubscriptions
            // is not set yet, Dispose could not reach this subscription, so the chain releases it
            // here.
            if (DisposeToken.IsCancellationRequested)
            {
                activeMachinesSubscription.DisposeIfNotNull();
                return;
            }
            
            var waterMarksSubscription = await _messagingService.Messenger.Subscribe<SlotoHeroesWatermarksDto>(
                "slotoheroes.watermarks",
                OnMachineWatermarksMessageReceived,
                replayMode: global::Messaging.MessageReplayMode.EnabledWithLatestDelivery);
            
            // Each later check releases every subscription acquired so far, starting with the
            // newest.
            if (DisposeToken.IsCancellationRequested)
            {
                waterMarksSubscription.DisposeIfNotNull();
                activeMachinesSubscription.DisposeIfNotNull();
                return;
            }

            var machineWatermarkProbabilitiesSubscription = await _messagingService.Messenger.Subscribe<SlotoHeroesProbabilityDataPointsDto>(
                "slotoheroes.startgame",
                OnMachineProbabilitiesMessageReceived,
                replayMode: global::Messaging.MessageReplayMode.EnabledWithLatestDelivery);
            
            if (DisposeToken.IsCancellationRequested)
            {
                machineWatermarkProbabilitiesSubscription.DisposeIfNotNull();
                waterMarksSubscription.DisposeIfNotNull();
                activeMachinesSubscription.DisposeIfNotNull();
                return;
            }
            var lootBoxCreatedSubscription = await _messagingService.Messenger.Subscribe<SlotoHeroesLootBoxCreatedDto>(
                "lootbox.slotoheroes.box-created",
                OnLootBoxCreatedReceived,
                replayMode: global::Messaging.MessageReplayMode.EnabledWithLatestDelivery
            );

			if (DisposeToken.IsCancellationRequested)
			{
				lootBoxCreatedSubscription.DisposeIfNotNull();
				machineWatermarkProbabilitiesSubscription.DisposeIfNotNull();
				waterMarksSubscription.DisposeIfNotNull();
				activeMachinesSubscription.DisposeIfNotNull();
				return;
			}

            // Only reached when all four subscriptions succeeded and no disposal happened in
            // between.
            _messagingSubscriptions = new[]
			{
				activeMachinesSubscription,
				waterMarksSubscription,
				machineWatermarkProbabilitiesSubscription,
                lootBoxCreatedSubscription
			};
		}

        private Task OnLobbyInitMessageReceived(global::Messaging.Message<SlotoHeroesInitDto> message)
        {
            // A null payload is logged and ignored, and the previous cache entry stays.
            if (message.Payload == null)
            {
                Log.Error(LogCategory.Feature, "machines init data Payload is null");
                return Task.CompletedTask;
            }

            // The cache is set before the event fires, so handlers can call GetInitDataFromCache
            // and get the new data.
            _initDataCache = message.Payload;
            OnInitMessageReceived();
            
            return Task.CompletedTask;
        }
        
        private Task OnMachineWatermarksMessageReceived(global::Messaging.Message<SlotoHeroesWatermarksDto> message)
        {
            // Watermark payloads are not cached and must carry a non-empty watermarksRewardGuid.
            if (message.Payload == null || message.Payload.watermarksRewardGuid.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, "incorrect watermark message");
                return Task.CompletedTask;
            }

            OnWatermarksMessageReceived(message.Payload);
            
            return Task.CompletedTask;
        }
        
        private Task OnMachineProbabilitiesMessageReceived(global::Messaging.Message<SlotoHeroesProbabilityDataPointsDto> message)
        {
            // Empty lists are rejected too. SlotoHeroesUtil reads the first and last points, so
            // only non-empty lists are cached and forwarded.
            if (message.Payload == null || 
                message.Payload.probabilityDataPoints.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, "probability list is absent");
                return Task.CompletedTask;
            }
        
            _probabilityDataCache = message.Payload;
            OnProbabilityMessageReceived(message.Payload);
            
            return Task.CompletedTask;
        }

        private Task OnLootBoxCreatedReceived(global::Messaging.Message<SlotoHeroesLootBoxCreatedDto> message)
        {
			// A lootbox payload needs clientInfo with a non-empty collection before it is
			// forwarded.
			if (message.Payload == null || message.Payload.clientInfo == null || message.Payload.clientInfo.collection.IsNullOrEmpty())
			{
				Log.Error(LogCategory.Feature, "incorrect lootbox creation message");
				return Task.CompletedTask;
			}

			OnLootBoxCreatedMessageReceived(message.Payload);

			return Task.CompletedTask;
        }


		#endregion

        public override void Dispose()
        {
            // Releases the stored subscriptions before the base disposal. If the chain is still
            // awaiting, it releases its own subscriptions at its next dispose-token check.
            _messagingSubscriptions.DisposeAll();
            base.Dispose();
        }
    }
}
