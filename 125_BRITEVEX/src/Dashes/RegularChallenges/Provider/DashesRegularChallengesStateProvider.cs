/*
 * Decides whether the regular-challenges feature is available and keeps the progress provider
 * initialized for the current challenge. Initialize waits for the service's storage through
 * GetStorage, runs ProcessData on it, and only then subscribes to ChallengesUpdated. Each later
 * update is handled by ProcessData under a one-slot semaphore and is bracketed by start and finish
 * event-bus messages. Availability is written through IsAvailable, which raises StateChanged.
 * Dispose removes the update subscription.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Nito.AsyncEx;
using SF.Common;
using SF.Common.Semaphore;
using SF.Common.Utils;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.Dashes.Common.Data;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model;
using BRITEVEX.Dashes.RegularChallenges.Command;
using BRITEVEX.Dashes.RegularChallenges.Service;
using BRITEVEX.Dashes.RegularChallenges.Sync;
using XLog;

namespace BRITEVEX.Dashes.RegularChallenges.Provider
{
    public class DashesRegularChallengesStateProvider : DisposableType, IDashesFeatureStateProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesRegularChallengesStateProvider));
        private readonly IDashesRegularChallengesService _service;
        private readonly DashesRegularChallengesProgressProvider _progressProvider;
        private readonly IEventBusPublisher _publisher;

        /// <summary>
        /// Created with a single slot and wrapped around ProcessData for every update notification.
        /// </summary>
        private readonly AsyncSemaphore _semaphore;
        /// <summary>
        /// The last challenge seen; comparing against it prevents re-initializing the progress
        /// provider for the same challenge.
        /// </summary>
        private DashesRegularChallengeModel _currentChallenge;
        private bool _isAvailable;

        /// <summary>
        /// Initialized with an empty delegate so it can be invoked without a null check.
        /// </summary>
        public event Action StateChanged = () => { };

        public DashesRegularChallengesStateProvider(
            IDashesRegularChallengesService service, 
            DashesRegularChallengesProgressProvider progressProvider, 
            IEventBusPublisher publisher)
        {
            _service = service;
            _progressProvider = progressProvider;
            _publisher = publisher;
            _semaphore = new AsyncSemaphore(1);
        }

        public bool IsAvailable
        {
            get { return _isAvailable; }
            // StateChanged fires on every assignment, including when the value does not change.
            set
            {
                _isAvailable = value;
                StateChanged();
            }
        }

        public DashesFeaturePriority Priority => DashesFeaturePriority.Important;
        
        public IDashesFeatureProgressProvider ProgressProvider => _progressProvider;

        public Task Initialize()
        {
            return _service.GetStorage(DisposeToken).Then(ProcessData, DisposeToken).Then(SubscribeForUpdates, DisposeToken);
        }

        private Task<Unit> ProcessData(DashesRegularChallengesStorage storage)
        {
            // Invalid or fully completed storage hides the feature. _currentChallenge is left as
            // it was.
            if (!storage.IsValid || storage.AllCompleted)
            {
                Log.Info("!storage.IsValid || storage.AllCompleted");
                IsAvailable = false;
                return Task.FromResult(Unit.Nothing);
            }
            var currentChallenge = storage.CurrentChallenge;
            // For the same challenge, availability stays at whatever the earlier processing set.
            if (currentChallenge == _currentChallenge)
            {
                Log.Info("currentChallenge == _currentChallenge");
                return Task.FromResult(Unit.Nothing);
            }
            // The challenge is remembered before the Empty check, so a repeated Empty challenge
            // returns at the equality check above. IsAvailable is not touched in either case.
            _currentChallenge = currentChallenge;
            if (_currentChallenge == DashesRegularChallengeModel.Empty)
            {
                Log.Info("challenge == DashesRegularChallengeModel.Empty");
                return Task.FromResult(Unit.Nothing);
            }
            // Availability ends up true only when the progress provider stored a non-Empty
            // achievement.
            return _progressProvider.Initialize(_currentChallenge).Then(HandleInitialization, DisposeToken);
        }

        private void HandleInitialization(bool isInitialized)
        {
            IsAvailable = isInitialized;
        }

        private void SubscribeForUpdates()
        {
            // Removing first keeps a repeated Initialize from attaching the handler twice.
            UnsubscribeFromUpdates();
            _service.ChallengesUpdated += OnChallengesUpdated;
        }

        private void UnsubscribeFromUpdates()
        {
            _service.ChallengesUpdated -= OnChallengesUpdated;
        }

        private async void OnChallengesUpdated()
        {
            Log.Info("OnChallengesUpdated");
            
            _publisher.PublishSimple("BRITEVEX.Dashes.RegularChallenges", "StateUpdateStarted");
            // Reads the service's storage at the moment the semaphore admits this call, not when
            // the event fired.
            await _semaphore.ExecuteConcurrently(() => ProcessData(_service.ChallengesStorage), DisposeToken);
            _publisher.PublishSimple("BRITEVEX.Dashes.RegularChallenges", "StateUpdateFinished");
        }

        public override void Dispose()
        {
            // Stops reacting to service updates before the base disposal runs.
            UnsubscribeFromUpdates();
            base.Dispose();
        }
    }
}
