/*
 * Casino Guard timer contract, IDisposable: it starts challenge and raid alert timers from
 * DateTime values named as UTC, exposes those times with flags for activity and a known raid time,
 * and raises four parameterless events for expiry and raid time updates.
 */
namespace BRITEVEX.CasinoGuard.Timer.Service
{
    using System;

    public interface ICasinoGuardTimeService: IDisposable
    {
        event Action ChallengeTimerExpired;
        event Action AutoHideWidgetTimerExpired;
        event Action NextRaidTimeUpdated;
        event Action NextRaidTimeReached;

        DateTime NextRaidDateTimeUtc { get; }
        DateTime ChallengeEndTimeUtc { get; }
        bool IsChallengeActive { get; }
        bool IsNextRaidTimeKnown { get; }

        void StartChallengeTimer(DateTime challengeEndTimeUtc);

        void StartRaidAlertTimer(DateTime incomingRaidTimeUtc);

        void UpdateStartedRaidAlertTimer();

        void UpdateRaidAlertTimer(DateTime incomingRaidTimeUtc);

        void StopChallengeTimeoutTimer();
    }
}
