// Stand-in for the framework's event-stream events of guard-the-casino (BRITEVEX.Analytics.EventStreaming.Events.ES):
// each carries the seconds left in the challenge and the player's jar count.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent CasinoGuardArenaImpressionSuccessEvent(string secondsTillEnd, string jarCount) =>
            Event(nameof(CasinoGuardArenaImpressionSuccessEvent), ("secondsTillEnd", secondsTillEnd), ("jarCount", jarCount));

        public static EventStreamEvent CasinoGuardRaidAlertImpressionSuccessEvent(string secondsTillEnd, string jarCount) =>
            Event(nameof(CasinoGuardRaidAlertImpressionSuccessEvent), ("secondsTillEnd", secondsTillEnd), ("jarCount", jarCount));

        public static EventStreamEvent CasinoGuardRaidUpdatesImpressionSuccessEvent(string secondsTillEnd, string jarCount) =>
            Event(nameof(CasinoGuardRaidUpdatesImpressionSuccessEvent), ("secondsTillEnd", secondsTillEnd), ("jarCount", jarCount));

        public static EventStreamEvent CasinoGuardRaidStolenImpressionSuccessEvent(string secondsTillEnd, string jarCount) =>
            Event(nameof(CasinoGuardRaidStolenImpressionSuccessEvent), ("secondsTillEnd", secondsTillEnd), ("jarCount", jarCount));

        public static EventStreamEvent CasinoGuardRaidProtectedImpressionSuccessEvent(string secondsTillEnd, string jarCount) =>
            Event(nameof(CasinoGuardRaidProtectedImpressionSuccessEvent), ("secondsTillEnd", secondsTillEnd), ("jarCount", jarCount));

        public static EventStreamEvent CasinoGuardWidgetClickedEvent(string secondsTillEnd, string jarCount) =>
            Event(nameof(CasinoGuardWidgetClickedEvent), ("secondsTillEnd", secondsTillEnd), ("jarCount", jarCount));

        public static EventStreamEvent CasinoGuardInfoClickedEvent(string secondsTillEnd, string jarCount) =>
            Event(nameof(CasinoGuardInfoClickedEvent), ("secondsTillEnd", secondsTillEnd), ("jarCount", jarCount));

        public static EventStreamEvent CasinoGuardArenaBoosterClickedEvent(string secondsTillEnd, string jarCount) =>
            Event(nameof(CasinoGuardArenaBoosterClickedEvent), ("secondsTillEnd", secondsTillEnd), ("jarCount", jarCount));

        public static EventStreamEvent CasinoGuardRaidBoosterClickedEvent(string secondsTillEnd, string jarCount) =>
            Event(nameof(CasinoGuardRaidBoosterClickedEvent), ("secondsTillEnd", secondsTillEnd), ("jarCount", jarCount));
    }
}
