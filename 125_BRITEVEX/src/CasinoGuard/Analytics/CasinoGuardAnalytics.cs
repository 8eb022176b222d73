/*
 * Sends casino guard impression and click events to analytics, and most of them carry the whole
 * seconds left in the challenge and the jar count. The remaining time is the challenge end time
 * minus the current UTC time. The jar count comes from a challenge repository that callers attach
 * with SetChallengeRepository and detach with RemoveChallengeRepository. While no repository is
 * attached, events report a jar count of "-1", and TrackEndPopup sends a bare named event without
 * either value.
 */
using System;
using SF.Common.Time;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Timer.Service;
using BRITEVEX.Analytics;

namespace BRITEVEX.CasinoGuard.Analytics
{
    public class CasinoGuardAnalytics
    {
        private readonly IRenvatraAnalytics _renvatraAnalytics;
        private readonly ICasinoGuardTimeService _timeService;
        private readonly IDateTimeService _dateTimeService;

        /// <summary>
        /// This field is null until SetChallengeRepository is called and becomes null again after
        /// RemoveChallengeRepository.
        /// </summary>
        private CasinoGuardChallengeRepository _challengeModelRepository;

        public CasinoGuardAnalytics(IRenvatraAnalytics renvatraAnalytics, ICasinoGuardTimeService timeService, IDateTimeService dateTimeService)
        {
            _renvatraAnalytics = renvatraAnalytics;
            _timeService = timeService;
            _dateTimeService = dateTimeService;
        }

        public void SetChallengeRepository(CasinoGuardChallengeRepository repository)
        {
            _challengeModelRepository = repository;
        }

        public void RemoveChallengeRepository()
        {
            _challengeModelRepository = null;
        }

        private string SecondsTillChallengeEnd()
        {
            double seconds = (_timeService.ChallengeEndTimeUtc - _dateTimeService.UtcNow()).TotalSeconds;
            // clamp it at 0 since its difference between end of challenge time minus current time, 
            // which can be negative if jar was collected after challenge was over
            seconds = Math.Max(0.0, seconds);

            // For example, an end time 90.6 seconds ahead gives 90.6, which is floored to "90"; an
            // end time 5 seconds ago gives -5, which is clamped and reported as "0".
            return Math.Floor(seconds).ToString();
        }

        private string GetJarCount()
        {
            if (_challengeModelRepository != null)
            {
                // The jar count is read from the repository's challenge model when each event is
                // sent, not when the repository was attached.
                return _challengeModelRepository.ChallengeModel.JarCount.ToString();
            }

            return "-1";
        }

        public void TrackArena()
        {
            // Each Track method works out both values anew when it is called, so they reflect the
            // clock and the repository at that moment.
            _renvatraAnalytics.LogEvent(BRITEVEX.Analytics.EventStreaming.Events.ES.CasinoGuardArenaImpressionSuccessEvent(SecondsTillChallengeEnd(), GetJarCount()));
        }

        public void TrackAlert()
        {
            _renvatraAnalytics.LogEvent(BRITEVEX.Analytics.EventStreaming.Events.ES.CasinoGuardRaidAlertImpressionSuccessEvent(SecondsTillChallengeEnd(), GetJarCount()));

        }

        public void TrackRaidUpdates()
        {
            _renvatraAnalytics.LogEvent(BRITEVEX.Analytics.EventStreaming.Events.ES.CasinoGuardRaidUpdatesImpressionSuccessEvent(SecondsTillChallengeEnd(), GetJarCount()));
        }

        public void TrackFullRaid()
        {
            _renvatraAnalytics.LogEvent(BRITEVEX.Analytics.EventStreaming.Events.ES.CasinoGuardRaidStolenImpressionSuccessEvent(SecondsTillChallengeEnd(), GetJarCount()));

        }

        public void TrackFailedRaid()
        {
            _renvatraAnalytics.LogEvent(BRITEVEX.Analytics.EventStreaming.Events.ES.CasinoGuardRaidProtectedImpressionSuccessEvent(SecondsTillChallengeEnd(), GetJarCount()));

        }

        public void TrackEndPopup()
        {
            // Unlike the other methods, this one builds the event directly by name and passes no
            // time or jar count.
            _renvatraAnalytics.LogEvent(new EventStreaming.EventStreamEvent("CASINO_GUARD_CHALLENGE_END_IMPRESSION_SUCCESS"));
        }

        public void TrackWidgetClick()
        {
            _renvatraAnalytics.LogEvent(BRITEVEX.Analytics.EventStreaming.Events.ES.CasinoGuardWidgetClickedEvent(SecondsTillChallengeEnd(), GetJarCount()));
        }

        public void TrackInfoButtonClicked()
        {
            _renvatraAnalytics.LogEvent(BRITEVEX.Analytics.EventStreaming.Events.ES.CasinoGuardInfoClickedEvent(SecondsTillChallengeEnd(), GetJarCount()));
        }

        public void TrackBoosterInArenaClicked()
        {
            _renvatraAnalytics.LogEvent(BRITEVEX.Analytics.EventStreaming.Events.ES.CasinoGuardArenaBoosterClickedEvent(SecondsTillChallengeEnd(), GetJarCount()));
        }

        public void TrackBoosterInRaidClicked()
        {
            _renvatraAnalytics.LogEvent(BRITEVEX.Analytics.EventStreaming.Events.ES.CasinoGuardRaidBoosterClickedEvent(SecondsTillChallengeEnd(), GetJarCount()));
        }
    }
}
