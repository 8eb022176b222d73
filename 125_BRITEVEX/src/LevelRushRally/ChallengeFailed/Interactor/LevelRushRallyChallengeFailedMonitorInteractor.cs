/*
 * Watches the current challenge held in storage. It arms a countdown timer for the end date of the
 * current milestone and raises ChallengeFailed with the stored challenge when that timer expires.
 * Subscriptions to the storage change event and the timer's Expire event are made in the
 * constructor and removed in Dispose. StartMonitoring only asks the provider for the current
 * challenge; the timer itself is driven entirely by storage changes.
 */
using System;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.LevelRushRally.Common.Interactor;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.Common.Storage;

namespace BRITEVEX.LevelRushRally.ChallengeFailed.Interactor
{
    public class LevelRushRallyChallengeFailedMonitorInteractor : ILevelRushRallyChallengeFailedMonitorInteractor, IDisposable
    {
        /// <summary>
        /// The default no-op handler lets the event be raised even when nothing has subscribed.
        /// </summary>
        public event Action<LevelRushRallyChallengeState> ChallengeFailed = a => { };

        private readonly ILevelRushRallyChallengeStorage _challengeStorage;
        private readonly ILevelRashRallyChallengeProvider _challengeProvider;
        private readonly ICountDownTimer _closeTimer;
        private readonly IDateTimeService _dateTimeService;

        public LevelRushRallyChallengeFailedMonitorInteractor(ILevelRushRallyChallengeStorage challengeStorage,
                                                              ILevelRashRallyChallengeProvider challengeProvider,
                                                              ICountDownTimer closeTimer,
                                                              IDateTimeService dateTimeService)
        {
            _challengeStorage = challengeStorage;
            _challengeProvider = challengeProvider;
            _closeTimer = closeTimer;
            _dateTimeService = dateTimeService;

            // Arms the timer for any challenge already stored before the change subscription
            // exists.
            OnCurrentChallengeChanged(_challengeStorage.CurrentChallenge.Value);
            _challengeStorage.CurrentChallenge.ValueChanged += OnCurrentChallengeChanged;
            _closeTimer.Expire += OnChallengeTimerExpired;
        }

        public void Dispose()
        {
            _challengeStorage.CurrentChallenge.ValueChanged -= OnCurrentChallengeChanged;
            _closeTimer.Expire -= OnChallengeTimerExpired;
        }

        public async System.Threading.Tasks.Task<bool> StartMonitoring()
        {
            // The fetched state is discarded. The method returns true once the request finishes.
            await _challengeProvider.GetCurrentChallenge(true);
            return true;
        }

        private void OnChallengeTimerExpired()
        {
            // Stops the timer before raising the event, so a handler sees it already stopped.
            _closeTimer.Stop();
            ChallengeFailed(_challengeStorage.CurrentChallenge.Value);
        }

        private void OnCurrentChallengeChanged(LevelRushRallyChallengeState state)
        {
            // Stopping first means a null or already-ended challenge leaves no timer running from
            // an earlier state.
            _closeTimer.Stop();
            if (state == null)
            {
                return;
            }

            // Example: an end date 30 seconds after now gives 30, so the timer is started. An end
            // date 5 seconds ago gives -5, so no timer is armed and no failure is raised for that
            // milestone.
            var timeRemaining = (state.CurrentMilestone.EndDate - _dateTimeService.UtcNow()).TotalSeconds;
            if (timeRemaining <= 0)
            {
                return;
            }

            var endDate = state.CurrentMilestone.EndDate;
            _closeTimer.ResetAndStart(endDate);
        }
    }
}
