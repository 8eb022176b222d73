// Stand-in for the framework's event-stream events of the pachinko board (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent BallinkoGameStartSuccessEvent(string gameId) =>
            Event(nameof(BallinkoGameStartSuccessEvent), ("gameId", gameId));

        public static EventStreamEvent BallinkoGameStartFailEvent(string reason, string gameId) =>
            Event(nameof(BallinkoGameStartFailEvent), ("reason", reason), ("gameId", gameId));

        public static EventStreamEvent BallinkoDropBallClickedEvent(string socketId, string gameId) =>
            Event(nameof(BallinkoDropBallClickedEvent), ("socketId", socketId), ("gameId", gameId));

        public static EventStreamEvent BallinkoDropBallAnimationStartedEvent(string gameId) =>
            Event(nameof(BallinkoDropBallAnimationStartedEvent), ("gameId", gameId));

        public static EventStreamEvent BallinkoDropBallAnimationFailedEvent(string gameId) =>
            Event(nameof(BallinkoDropBallAnimationFailedEvent), ("gameId", gameId));

        public static EventStreamEvent BallinkoGameResultPopupShownEvent(string gameId) =>
            Event(nameof(BallinkoGameResultPopupShownEvent), ("gameId", gameId));

        public static EventStreamEvent BallinkoGameResultPopupFailedEvent(string reason, string gameId) =>
            Event(nameof(BallinkoGameResultPopupFailedEvent), ("reason", reason), ("gameId", gameId));

        public static EventStreamEvent BallinkoGameRewardCollectSuccessEvent(string gameId) =>
            Event(nameof(BallinkoGameRewardCollectSuccessEvent), ("gameId", gameId));

        public static EventStreamEvent BallinkoGameRewardCollectFailedEvent(string gameId) =>
            Event(nameof(BallinkoGameRewardCollectFailedEvent), ("gameId", gameId));
    }
}
