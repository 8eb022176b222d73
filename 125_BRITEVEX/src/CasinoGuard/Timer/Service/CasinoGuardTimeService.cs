/*
 * Keeps the challenge, auto-hide and next-raid deadlines as absolute UTC times and turns each into
 * its own CountDownTimer, raising a matching event when that timer expires. StartChallengeTimer
 * stores the challenge end and starts two timers from it: one at the end itself and one
 * AutoHideWidgetTimeSec later. The raid methods store NextRaidDateTimeUtc first and then rebuild
 * the raid timer, which runs only while that time lies in the future. Dispose stops and releases
 * all three timers.
 */
using System;
using Monosyne;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.CasinoGuard.Service.Interface;
using XLog;

namespace BRITEVEX.CasinoGuard.Timer.Service
{
    public class CasinoGuardTimeService : ICasinoGuardTimeService, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger();

        private readonly IDateTimeService _dateTimeService;
        private readonly ICasinoGuardSettings _casinoGuardSettings;
        private readonly Game _game;

        private CountDownTimer _challengeTimer;
        private CountDownTimer _raidTimer;
        private CountDownTimer _challengeTimeoutTimer;

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers needs no null
        /// check.
        /// </summary>
        public event Action ChallengeTimerExpired = () => { };
        public event Action AutoHideWidgetTimerExpired = () => { };
        public event Action NextRaidTimeUpdated = () => { };
        public event Action NextRaidTimeReached = () => { };

        private DateTime _challengeEndTimeUtc;

        public CasinoGuardTimeService(
            IDateTimeService dateTimeService,
            ICasinoGuardSettings casinoGuardSettings,
            Game game)
        {
            _dateTimeService = dateTimeService;
            _casinoGuardSettings = casinoGuardSettings;
            _game = game;
            
            // DateTime.MinValue marks a time as unset; it is always in the past, so
            // IsNextRaidTimeKnown and IsChallengeActive read false until a later time is stored.
            NextRaidDateTimeUtc = DateTime.MinValue;
            _challengeEndTimeUtc = DateTime.MinValue;
        }

        public DateTime NextRaidDateTimeUtc { get; private set; }
        public DateTime ChallengeEndTimeUtc => _challengeEndTimeUtc;

        /// <summary>
        /// Known means strictly later than now, so a stored raid time that has passed counts as
        /// unknown, the same as MinValue.
        /// </summary>
        public bool IsNextRaidTimeKnown => NextRaidDateTimeUtc > _dateTimeService.UtcNow();

        public bool IsChallengeActive => _challengeEndTimeUtc > _dateTimeService.UtcNow();

        /// <summary>
        /// A new call replaces both the expiry and the auto-hide timers, and the replaced timers
        /// are detached first, so only the latest deadline's events fire.
        /// </summary>
        public void StartChallengeTimer(DateTime challengeEndTimeUtc)
        {
            Log.Info($"Start challenge timer with expiration time => {challengeEndTimeUtc}");
            _challengeEndTimeUtc = challengeEndTimeUtc;
            ResetAndStartChallengeTimer(challengeEndTimeUtc);
            ResetAndStartChallengeTimeoutTimer(challengeEndTimeUtc);
        }

        /// <summary>
        /// Unlike UpdateRaidAlertTimer, this stores the time and rebuilds the timer without raising
        /// NextRaidTimeUpdated.
        /// </summary>
        public void StartRaidAlertTimer(DateTime incomingRaidTimeUtc)
        {
            NextRaidDateTimeUtc = incomingRaidTimeUtc;
            UpdateRaidTimer(incomingRaidTimeUtc);
        }

        /// <summary>
        /// Re-raises NextRaidTimeUpdated for the stored time without touching the timer, and only
        /// while that time is still ahead.
        /// </summary>
        public void UpdateStartedRaidAlertTimer()
        {
            if (IsNextRaidTimeKnown)
            {
                NextRaidTimeUpdated();
            }
        }

        /// <summary>
        /// The event is raised after the new time is stored, so handlers reading
        /// NextRaidDateTimeUtc see it, even when it has already passed.
        /// </summary>
        public void UpdateRaidAlertTimer(DateTime incomingRaidTimeUtc)
        {
            NextRaidDateTimeUtc = incomingRaidTimeUtc;
            NextRaidTimeUpdated();
            UpdateRaidTimer(incomingRaidTimeUtc);
        }

        /// <summary>
        /// The future check reads NextRaidDateTimeUtc, not the argument, so callers must store the
        /// time first; both public callers store the same value they pass.
        /// </summary>
        private void UpdateRaidTimer(DateTime incomingRaidTimeUtc)
        {
            // Example: a raid time of 10:00 read at 10:05 lands here, and the old timer is stopped
            // and dropped so it can no longer raise NextRaidTimeReached.
            if (!IsNextRaidTimeKnown)
            {
                Log.Info("Next raid time unknown");
                ResetRaidTimer();
                _raidTimer = null;
                return;
            }

            Log.Info($"Next raid at ${incomingRaidTimeUtc}");
            
            ResetRaidTimer();
            
            _raidTimer = new CountDownTimer(_game, _dateTimeService, default);
            _raidTimer.Expire += OnRaidTimeTriggered;
            _raidTimer.Reset(incomingRaidTimeUtc);
            _raidTimer.Start();
        }

        private void OnRaidTimeTriggered()
        {
            Log.Info("Next raid at timer triggered");
            NextRaidTimeReached();
        }

        public void Dispose()
        {
            ResetChallengeTimer();
            StopChallengeTimeoutTimer();
            ResetRaidTimer();
        }

        private void ResetAndStartChallengeTimer(DateTime expiration)
        {
            ResetChallengeTimer();
            
            _challengeTimer = new CountDownTimer(_game, _dateTimeService, default);
            _challengeTimer.Expire += OnChallengeTimerExpired;
            _challengeTimer.Reset(expiration);
            _challengeTimer.Start();
        }

        private void OnChallengeTimerExpired()
        {
            Log.Info("Challenge expired");
            ChallengeTimerExpired();
        }

        private void ResetAndStartChallengeTimeoutTimer(DateTime challengeEndTime)
        {
            StopChallengeTimeoutTimer();

            // Example: a challenge ending at 12:00:00 with AutoHideWidgetTimeSec 30 gives an
            // auto-hide deadline of 12:00:30; a value of 0 makes both timers share the end time.
            var autoHideWidgetTimeUtc = challengeEndTime +
                                        TimeSpan.FromSeconds(_casinoGuardSettings.AutoHideWidgetTimeSec);

            Log.Info($"Start auto-hide widget timer with duration {_casinoGuardSettings.AutoHideWidgetTimeSec} sec, after challenge end time");
            
            _challengeTimeoutTimer = new CountDownTimer(_game, _dateTimeService, default); 
            _challengeTimeoutTimer.Expire += OnChallengeTimeout;
            _challengeTimeoutTimer.Reset(autoHideWidgetTimeUtc);
            _challengeTimeoutTimer.Start();
        }

        private void OnChallengeTimeout()
        {
            Log.Info("Auto-hide widget expired");
            AutoHideWidgetTimerExpired();
        }

        /// <summary>
        /// The handler is detached before Stop and Dispose, so a replaced timer cannot raise
        /// ChallengeTimerExpired.
        /// </summary>
        private void ResetChallengeTimer()
        {
            if (_challengeTimer != null)
            {
                _challengeTimer.Expire -= OnChallengeTimerExpired;
                _challengeTimer.Stop();
                _challengeTimer.Dispose();
            }
        }

        private void ResetRaidTimer()
        {
            if (_raidTimer != null)
            {
                _raidTimer.Expire -= OnRaidTimeTriggered;
                _raidTimer.Stop();
                _raidTimer.Dispose();
            }
        }

        /// <summary>
        /// This is public, so callers can cancel the auto-hide deadline alone while the challenge
        /// expiry timer keeps running.
        /// </summary>
        public void StopChallengeTimeoutTimer()
        {
            if (_challengeTimeoutTimer != null)
            {
                _challengeTimeoutTimer.Expire -= OnChallengeTimeout;
                _challengeTimeoutTimer.Stop();
                _challengeTimeoutTimer.Dispose();
            }
        }
    }
}
