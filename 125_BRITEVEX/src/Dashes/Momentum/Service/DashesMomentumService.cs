/*
 * Keeps the current momentum info model and raises MultipliersUpdated whenever it changes. Data
 * reaches ProcessMomentumData by three paths: the polling base's SingleTask result through
 * ProcessData, messages pushed on the dashes.momentum channel, and explicit RefreshInfo calls.
 * Each path assigns through the InfoModel setter, which reschedules polling from the model's
 * expiration. Expiry from the base replaces the model with Expired, and Dispose releases the
 * messaging subscription.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Threading;
using Monosyne.Utils;
using SF.Common;
using SF.Common.Utils;
using SF.Common.Utils.Polling;
using BRITEVEX.Dashes.Momentum.Api;
using BRITEVEX.Dashes.Momentum.Api.Dto;
using BRITEVEX.Dashes.Momentum.Api.Model;
using BRITEVEX.Messaging;
using Messaging;
using XLog;

namespace BRITEVEX.Dashes.Momentum.Service
{
    public class DashesMomentumService : SingleTaskPollingServiceBase<DashesMomentumInfoDto>, IDashesMomentumService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesMomentumService));
        
        private readonly DashesMomentumApi _api;
        private readonly DashesMomentumModelsBuilder _builder;
        private readonly DashesMomentumSettings _momentumSettings;
        private readonly IExecutionStrategies _executionStrategies;

        private readonly ISlotomaniaMessagingService _messagingService;
        public const string UpdateMessage = "dashes.momentum";
        
        private const int RefreshIntervalMs = 60000;
        private const int InitialRefreshIntervalMs = 20000;
        
        private IDisposable _subscriptionToken;
        
        /// <summary>
        /// Starts with an empty handler, so Invoke never meets a null delegate even when no one has
        /// subscribed.
        /// </summary>
        public event Action MultipliersUpdated = () => { };
        
        /// <summary>
        /// Initial means no data has arrived yet; while it is set, the GetInfo extension waits for
        /// the first update.
        /// </summary>
        private DashesMomentumInfoModel _infoModel = DashesMomentumInfoModel.Initial;

        public DashesMomentumService(DashesMomentumApi api, DashesMomentumModelsBuilder builder,
            DashesMomentumSettings momentumSettings, IExecutionStrategies executionStrategies,
            IPollingService pollingService, IThreadEnvironment gameThreadEnvironment,
            ISlotomaniaMessagingService messagingService)
            : base(pollingService, gameThreadEnvironment, RefreshIntervalMs, InitialRefreshIntervalMs)
        {
            _api = api;
            _builder = builder;
            _momentumSettings = momentumSettings;
            _executionStrategies = executionStrategies;
            _messagingService = messagingService;
            
            // Subscribes from the constructor as async void. The token is set only after the await
            // completes; if Dispose ran earlier, the subscription is released as soon as it arrives.
            SubscribeForUpdates();
        }

        protected override Task<DashesMomentumInfoDto> SingleTask => GetInfo();
        
        public DashesMomentumInfoModel InfoModel
        {
            get { return _infoModel; }
            private set
            {
                // This compares references. Each successful build is a new object and always
                // passes, while a repeated Empty result is dropped with no rescheduling and no
                // event.
                if (_infoModel != value)
                {
                    _infoModel = value;
                    // The field is set before scheduling and before the event, so handlers read
                    // the new model.
                    SetupPollingTask(_infoModel.Expiration);
                    MultipliersUpdated.Invoke();
                }
            }
        }

        protected override void SetExpiredModel()
        {
            base.SetExpiredModel();

            // Writes the field directly and bypasses the setter, so polling is not rescheduled
            // from the sentinel's MinValue expiration, yet listeners are still notified.
            _infoModel = DashesMomentumInfoModel.Expired;
            MultipliersUpdated.Invoke();
        }

        public Task<DashesMomentumInfoModel> RefreshInfo()
        {
            // Fetches and applies data now, outside the polling schedule; the GetInfo extension
            // uses this when the model is Empty.
            return Observable.FromAsync(GetInfo)
                .Then(ProcessMomentumData);
        }

        private Task<DashesMomentumInfoDto> GetInfo()
        {
            // When the feature is disabled, no request is made and null is returned.
            // ProcessMomentumData checks the flag again and assigns Empty without reading the DTO.
            if (!_momentumSettings.IsFeatureEnabled)
            {
                Log.Info("Feature disabled. Skip data fetch");
                return Task.FromResult((DashesMomentumInfoDto)null);
            }
            
            Log.Info("GetInfo");
            
            // LogException is passed as the exception handler for the api call, and it only logs a
            // warning.
            return Core.Utils.Exec.AsyncBlock(() => _api.GetInfo())
                .With(func => (_executionStrategies as IBasicExecutionStrategies)
                    .ExecuteOnException(func, LogException, null, null))
                .Build();
        }
        
        private Task<DashesMomentumInfoModel> ProcessMomentumData(DashesMomentumInfoDto dto)
        {
            // With the feature enabled, an invalid DTO becomes Empty through the builder.
            InfoModel = _momentumSettings.IsFeatureEnabled ? _builder.Build(dto) : DashesMomentumInfoModel.Empty;
            
            return Task.FromResult(InfoModel);
        }
        
        private static Task LogException(Exception exception)
        {
            Log.Warn($"Error happened while trying to Get momentum info: {exception}");
            return TaskUtils.CompletedTask;
        }
        
        private async void SubscribeForUpdates()
        {
            Log.Info("Subscribe for momentum updates");
            
            // Payloads pushed on UpdateMessage are handled by OnMessagesReceived.
            _subscriptionToken = await _messagingService.Messenger.Subscribe<DashesMomentumInfoDto>(UpdateMessage,
                OnMessagesReceived);
            if (DisposeToken.IsCancellationRequested)
            {
                _subscriptionToken.DisposeIfNotNull();
            }
        }
        
        private Task OnMessagesReceived(Message<DashesMomentumInfoDto> response)
        {
            var message = response.Payload;
            
            Log.Info($"Momentum message data received: {message}");

            // A message without a payload is ignored and the current model is kept.
            if (message != null)
            {
                ProcessMomentumData(message);
            }
            
            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Override of the base's data hook; it routes polled data into the same processing as
        /// pushed and refreshed data.
        /// </summary>
        protected override void ProcessData(DashesMomentumInfoDto data)
        {
            ProcessMomentumData(data);
        }

        public override void Dispose()
        {
            _subscriptionToken.DisposeIfNotNull();
            
            base.Dispose();
        }
    }
}
