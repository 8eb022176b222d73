/*
 * Keeps the points-track state model current by combining periodic polling with pushed messages.
 * Polls, config messages and RefreshDashesBarData all pass a state DTO to BuildDashesBarData. That
 * method validates the DTO, looks up bundles and card packages and builds a new model. Assigning
 * it through DashPointsStateModel reschedules the next poll to the model's expiry and raises
 * DashesBarModelUpdated. Update messages only change the point total of a valid model and
 * otherwise request an early poll; Dispose releases all subscription tokens together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Core.Managing;
using Core.Utils;
using EventBus;
using Messaging;
using Monosyne.Ext;
using Monosyne.Threading;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.DashPoints.API.Builder;
using BRITEVEX.DashPoints.API.Dto;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DashPoints.API.Service.Provider;
using BRITEVEX.DashPoints.API.Validator;
using BRITEVEX.SlotoCards.API.Service;
using BRITEVEX.Messaging;
using BRITEVEX.SlotoCards.API.Model;
using SF.Common;
using SF.Common.Dto;
using SF.Common.Utils;
using SF.Common.Utils.Polling;
using XLog;

namespace BRITEVEX.DashPoints.API.Service
{
    public class DashPointsService : SingleTaskPollingServiceBase<DashPointsStateDto>, IDashPointsService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DashPointsService");

        private readonly IDashPointsApi _dashesBarApi;
        private readonly IExecutionStrategies _executionStrategies;

        /// <summary>
        /// Delay for the early poll requested when a points update arrives before a valid model
        /// exists.
        /// </summary>
        private const int MinTimeDelayMs = 100;
        /// <summary>
        /// Ten minutes and one minute, passed to the polling base as its refresh and initial
        /// intervals.
        /// </summary>
        private const int RefreshIntervalMs = 10 * 60 * 1000;
        private const int InitialIntervalMs = 1 * 60 * 1000;

        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly IDashPointsStateModelBuilder _builder;
        private readonly IDashPointsAdditionalInfoProvider _additionalInfoProvider;
        private readonly IDashPointsValidator _validator;
        private readonly IDashesApiInfoProvider _provider;

        /// <summary>
        /// Starts with an empty handler so it can be invoked without a null check.
        /// </summary>
        public event Action DashesBarModelUpdated = () => { };

        private readonly List<IDisposable> _subscriptionTokens = new List<IDisposable>();

        /// <summary>
        /// Initial is a sentinel, so IsValid stays false until a real model is built.
        /// </summary>
        private DashPointsStateModel _dashesBarModel = DashPointsStateModel.Initial;
        /// <summary>
        /// Set by RefreshDashesBarData and sent with every later request, including scheduled
        /// polls.
        /// </summary>
        private string _subFeature;

        public DashPointsService(ISlotomaniaMessagingService messagingService,
                                IDashPointsStateModelBuilder builder,
                                IPollingService pollingService,
                                IThreadEnvironment gameThreadEnvironment,
                                IExecutionStrategies executionStrategies,
                                IDashPointsApi dashesBarApi,
                                IDashPointsAdditionalInfoProvider additionalInfoProvider,
                                IDashPointsValidator validator,
                                IDashesApiInfoProvider provider) 
        : base(pollingService, gameThreadEnvironment, RefreshIntervalMs, InitialIntervalMs)
        {
            _messagingService = messagingService;
            _builder = builder;
            _executionStrategies = executionStrategies;
            _dashesBarApi = dashesBarApi;
            _additionalInfoProvider = additionalInfoProvider;
            _validator = validator;
            _provider = provider;
            SubscribeForChallengesPointsMessages();			
        }

        /// <summary>
        /// The polling base obtains its request through this property, and every read starts a new
        /// API call.
        /// </summary>
        protected override Task<DashPointsStateDto> SingleTask
        {
            get { return RequestDashesBarState(); }
        }

		private Task<DashPointsStateDto> RequestDashesBarState() {
			Log.Info("RequestDashesBarState");
            // Exceptions thrown by the API call go through the execution strategy to LogException,
            // which only logs a warning.
            return Exec.AsyncBlock(() => 
                _dashesBarApi.GetDashPointsState(_provider.FeatureName, _subFeature))
				.With(func => _executionStrategies.ExecuteOnException<Exception, DashPointsStateDto>(func, LogException))
				.Build();
		}

        protected override void ProcessData(DashPointsStateDto data)
        {
            // Fire-and-forget: the continuation runs only if the build task faults, and it logs
            // the task's exception.
            BuildDashesBarData(data).ContinueWith(t => LogException(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }

        protected override void SetExpiredModel()
        {
            base.SetExpiredModel();
            // Written to the field directly, bypassing the property setter, so no polling task is
            // scheduled from the expired model; listeners are still notified.
            _dashesBarModel = DashPointsStateModel.Expired;
            DashesBarModelUpdated();
        }

        public DashPointsStateModel DashPointsStateModel
        {
            get { return _dashesBarModel; }
            private set
            {
                // Reference comparison: assigning the same instance again, such as Empty twice in
                // a row, neither reschedules polling nor raises the event.
                if (_dashesBarModel != value)
                {
                    _dashesBarModel = value;
                    SetupPollingTask(_dashesBarModel.Expiration);
                    DashesBarModelUpdated();
                }
            }
        }

        public Task<DashPointsStateModel> RefreshDashesBarData(string subFeature)
        {
            _subFeature = subFeature;
            // The returned task completes with the model that is current after the build, which is
            // Empty if validation failed.
            return Observable.FromAsync(() => RequestDashesBarState())
                .Then(ProcessDashesBarData);
        }

        public override void Dispose()
        {
            base.Dispose();
			Log.Info("Dispose");

            _subscriptionTokens.DisposeAll();
        }

        /// <summary>
        /// This async void method starts from the constructor, which returns before the
        /// subscriptions exist. After each await the dispose token is checked, so a subscription
        /// that completes after Dispose is released rather than kept.
        /// </summary>
        private async void SubscribeForChallengesPointsMessages()
        {
			Log.Info("SubscribeForChallengesPointsMessages");

			var onChallengesPointsUpdateMessagesSubscription = await _messagingService.Messenger.Subscribe<DashPointsStateDto>
                (_provider.UpdateMessage, OnUpdateMessagesReceived);
			_subscriptionTokens.Add(onChallengesPointsUpdateMessagesSubscription);

            if (DisposeToken.IsCancellationRequested)
            {
                _subscriptionTokens.DisposeAll();
                return;
            }
            var onChallengesPointsConfigMessagesSubscription = await _messagingService.Messenger.Subscribe<DashPointsStateDto>
                (_provider.StateMessage, OnConfigMessagesReceived);
			_subscriptionTokens.Add(onChallengesPointsConfigMessagesSubscription);

            if (DisposeToken.IsCancellationRequested)
            {
                _subscriptionTokens.DisposeAll();
            }
        }

        private Task OnConfigMessagesReceived(Message<DashPointsStateDto> response)
        {
            var data = response.Payload;
            Log.Info($"{nameof(OnConfigMessagesReceived)} Message data : {data}");
            if (data != null) 
			{
				BuildDashesBarData(data).ContinueWith(t => LogException(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
			}
            return TaskUtils.CompletedTask;
        }

        private Task OnUpdateMessagesReceived(Message<DashPointsStateDto> response)
        {
            var data = response.Payload;
            Log.Info($"{nameof(OnUpdateMessagesReceived)} Message data : {data}");
            if (data != null)
            {
                UpdateChallengesPointsData(data);
            }
            return TaskUtils.CompletedTask;
        }

        private void UpdateChallengesPointsData(DashPointsStateDto data)
        {
			// Example: a points message that arrives while the model is still Initial or Expired
			// schedules a poll 100 ms from now to fetch the full state instead of updating points.
			if (!_dashesBarModel.IsValid) {
				SetupPollingTask(DateTime.UtcNow.AddMilliseconds(MinTimeDelayMs));
				return;
			}
            // Changes the existing model in place, so the event is raised here directly rather
            // than through the property setter.
            _dashesBarModel.UpdateCurrentPoints(data.points);
            DashesBarModelUpdated();
        }

        private async Task BuildDashesBarData(DashPointsStateDto dto)
        {
            // An invalid DTO replaces the model with Empty. When that changes the model, polling
            // is rescheduled to Empty's DateTime.MinValue expiry.
            if (!_validator.Validate(dto))
            {
                Log.Warn("DashesBarModel build failed. Input data not valid. Using empty model.");
                DashPointsStateModel = DashPointsStateModel.Empty;
                return;
            }
            // Bundles are fetched first because the card package lookup reads the sku units of
            // those bundles.
            BundleModel[] bundles = await _additionalInfoProvider.GetBundleInfo(dto.rewards.Select(r => r.bundle).ToArray());
            AllPackagesInfoModel cardsPackages = await _additionalInfoProvider.GetCardsInfo(bundles);
            DashPointsStateModel = _builder.Build(dto, bundles, cardsPackages);
        }

        private async Task<DashPointsStateModel> ProcessDashesBarData(DashPointsStateDto dto)
        {
            await BuildDashesBarData(dto);
            return DashPointsStateModel;
        }

        private Task LogException(Exception exception)
        {
            Log.Warn($"Error happened while trying to Get DashesBarPoints: {exception}");
            return TaskUtils.CompletedTask;
        }
    }
}
