/*
 * Decides whether the super-challenge feature is available among the dashes features and reports
 * each change. Initialize checks the settings switch and loads feature info. For a valid, active
 * feature it initializes the progress provider, whose result becomes IsAvailable. It then listens
 * for service updates, rerunning the same check under a semaphore and publishing start and finish
 * events on the event bus around each rerun, and Dispose removes that listener.
 */
using XLog;
using EventBus;
using EventBus.Extensions;
using Nito.AsyncEx;
using BRITEVEX.Dashes.Common.Data;
using BRITEVEX.Dashes.SuperChallenges.Service;
using BRITEVEX.Dashes.SuperChallenges.Settings;
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Semaphore;
using SF.Common.Utils;

namespace BRITEVEX.Dashes.SuperChallenges.Provider
{
    public class DashesSuperChallengesStateProvider : DisposableType, IDashesFeatureStateProvider
    {
        /// <summary>
        /// Starts with a no-op handler so the Invoke in the IsAvailable setter never meets a null
        /// delegate.
        /// </summary>
        public event Action StateChanged = () => { };
        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesSuperChallengesStateProvider));
        
        private readonly IDashesSuperChallengesService _service;
        private readonly DashesSuperChallengesProgressProvider _progressProvider;
        private readonly IEventBusPublisher _publisher;
        private readonly DashesSuperChallengesSettings _settings;
        
        private readonly AsyncSemaphore _semaphore;
        
        private bool _isAvailable;

        public DashesSuperChallengesStateProvider(IDashesSuperChallengesService service,
            DashesSuperChallengesProgressProvider progressProvider, IEventBusPublisher publisher,
            DashesSuperChallengesSettings settings)
        {
            _service = service;
            _progressProvider = progressProvider;
            _publisher = publisher;
            _settings = settings;
            
            _semaphore = new AsyncSemaphore(1);
        }

        public bool IsAvailable
        {
            get => _isAvailable;
            // Every assignment raises StateChanged, even when the new value equals the old one.
            set
            {
                _isAvailable = value;
                StateChanged.Invoke();
            }
        }

        public DashesFeaturePriority Priority => DashesFeaturePriority.Important;
        public IDashesFeatureProgressProvider ProgressProvider => _progressProvider;

        public Task Initialize()
        {
            // A disabled feature never subscribes to service updates, so availability stays false
            // until Initialize runs again.
            if (!_settings.IsFeatureEnabled)
            {
                IsAvailable = false;
                return Task.CompletedTask;
            }
            
            return _service.GetFeatureInfo(DisposeToken)
                .Then(ProcessData, DisposeToken)
                .Then(SubscribeForUpdates, DisposeToken);
        }

        private Task<Unit> ProcessData(Api.Model.DashesSuperChallengesFeatureInfoModel infoModel)
        {
            // Anything other than valid info with Active status makes the feature unavailable
            // without touching the progress provider.
            if (!infoModel.IsValid || infoModel.Status != Api.Dto.DashesSuperChallengesStatus.Active)
            {
                Log.Info("!infoModel.IsValid || infoModel.Status != DashesSuperChallengesStatus.Active");
                IsAvailable = false;
                return Task.FromResult(Unit.Nothing);
            }

            // Availability then follows whether the progress provider found a non-empty challenge.
            return _progressProvider.Initialize().Then(HandleInitialization, DisposeToken);
        }

        private void HandleInitialization(bool isInitialized)
        {
            IsAvailable = isInitialized;
        }
        
        private void SubscribeForUpdates()
        {
            UnsubscribeFromUpdates();
            _service.SuperChallengeUpdated += OnChallengesUpdated;
        }
        
        private void UnsubscribeFromUpdates()
        {
            _service.SuperChallengeUpdated -= OnChallengesUpdated;
        }
        
        /// <summary>
        /// Rechecks using the service's cached feature info instead of fetching it again; because
        /// the handler is async void, whoever raises the event does not wait for the finished
        /// event.
        /// </summary>
        private async void OnChallengesUpdated()
        {
            Log.Info("OnChallengesUpdated");
            _publisher.PublishSimple("BRITEVEX.Dashes.SuperChallenges", "StateUpdateStarted");
            await _semaphore.ExecuteConcurrently(() => ProcessData(_service.SuperChallengeFeatureInfo), DisposeToken);
            _publisher.PublishSimple("BRITEVEX.Dashes.SuperChallenges", "StateUpdateFinished");
        }

        public override void Dispose()
        {
            // Drops the service subscription before base disposal, so later service updates no
            // longer reach this instance.
            UnsubscribeFromUpdates();
            base.Dispose();
        }
    }
}
