/*
 * Tracks the current challenge for the top panel and reports when it changes or finishes. The
 * constructor subscribes to three sources: changes of the stored current challenge, additions to
 * the notification queue, and expiry of the countdown timer. Each stored change restarts the timer
 * toward the milestone end and raises StateChanged. A success notification or a timer expiry
 * raises ChallengeFinished. Dispose removes all three subscriptions.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.LevelRushRally.Common.Interactor;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.Common.Storage;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Model;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Storage;
using BRITEVEX.LevelRushRally.TopPanelIndication.Storage;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Interactor
{
    #region ILevelRushRallyPromotionsInteractor
    public class LevelRushRallyPromotionsInteractor : ILevelRushRallyPromotionsInteractor, IDisposable
    {
        #region Private members
        private readonly ILevelRushRallyChallengeNotificationStorage _notificationStorage;
        private readonly ICountDownTimer _timer;
        private readonly ILevelRushRallyChallengeStorage _challengeStorage;
        private readonly ILevelRashRallyChallengeProvider _challengeProvider;
        private readonly ILevelRushRallyTopPanelIndicationStorage _indicationStorage;
        private readonly IDateTimeService _dateTimeService;

        private IDisposable _subscription;
        #endregion

        public LevelRushRallyPromotionsInteractor(ILevelRushRallyChallengeNotificationStorage notificationStorage,
            ICountDownTimer timer,
            ILevelRushRallyChallengeStorage challengeStorage,
            ILevelRashRallyChallengeProvider challengeProvider,
            ILevelRushRallyTopPanelIndicationStorage indicationStorage,
            IDateTimeService dateTimeService)
        {
            _notificationStorage = notificationStorage;
            _timer = timer;
            _challengeStorage = challengeStorage;
            _challengeProvider = challengeProvider;
            _indicationStorage = indicationStorage;
            _dateTimeService = dateTimeService;

            // Subscribing here means events can arrive before the first GetCurrentState call; the
            // no-op default handlers make raising them harmless when nobody listens yet.
            Subscribe();
        }

        #region Events
        public event Action ChallengeFinished = () => { };
        public event Action<LevelRushRallyChallengeState> StateChanged = s => { };
        #endregion

        #region Subscribe\unsubscribe
        private void Subscribe()
        {
            _challengeStorage.CurrentChallenge.ValueChanged += UpdateState;
            _subscription = _notificationStorage.NotificationQueue
                .SubscribeAdd(OnChallengeStateChanged);
            _timer.Expire += OnChallengeExpired;
        }

        private void Unsubscribe()
        {
            _challengeStorage.CurrentChallenge.ValueChanged -= UpdateState;
            _subscription.DisposeIfNotNull();
            _timer.Expire -= OnChallengeExpired;
        }
        #endregion

        /// <summary>
        /// Asks the provider for the current challenge with its flag set to true and returns null
        /// when no state or no current milestone comes back. Otherwise it runs UpdateState on the
        /// stored challenge value rather than on the returned one, then returns the provider's
        /// state.
        /// </summary>
        public async Task<LevelRushRallyChallengeState> GetCurrentState()
        {
            var challengeState = await _challengeProvider.GetCurrentChallenge(true);

            if (challengeState?.CurrentMilestone == null)
            {
                return null;
            }

            UpdateState(_challengeStorage.CurrentChallenge.Value);

            return challengeState;
        }

        public bool AnimationShowed => _indicationStorage.AnimationShowed;

        public void SetAnimationShowed(bool showed)
        {
            _indicationStorage.SetAnimationShowed(showed);
        }

        #region Handlers
        private void OnChallengeExpired()
        {
            ChallengeFinished();
        }

        /// <summary>
        /// Only ChallengeSucceed and MilestoneUp are acted on; other notification types are
        /// ignored. On MilestoneUp the provider is asked again with its flag set to false, and the
        /// returned state is not used here.
        /// </summary>
        private async void OnChallengeStateChanged(LevelRushRallyNotificationEventArgs addedItem)
        {
            if (addedItem.Type == LevelRushRallyNotificationType.ChallengeSucceed)
            {
                ChallengeFinished();
            }

            if (addedItem.Type == LevelRushRallyNotificationType.MilestoneUp)
            {
                await _challengeProvider.GetCurrentChallenge(false);
            }
        }

        /// <summary>
        /// Restarts the timer only while the milestone end is now or later in UTC. For example, an
        /// end ten minutes ahead restarts the countdown, while an end already passed leaves the
        /// timer alone. StateChanged is raised in both cases.
        /// </summary>
        private void UpdateState(LevelRushRallyChallengeState challengeState)
        {
            // challenge is not ended
            if (challengeState.CurrentMilestone != null && challengeState.CurrentMilestone.EndDate >= _dateTimeService.UtcNow())
            {
                _timer.ResetAndStart(challengeState.CurrentMilestone.EndDate);
            }

            StateChanged(challengeState);
        }
        #endregion

        public void Dispose()
        {
            Unsubscribe();
        }
    }
    #endregion
}
