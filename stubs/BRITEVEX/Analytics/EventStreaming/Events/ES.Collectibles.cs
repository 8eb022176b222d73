// Stand-in for the framework's event-stream events of the card albums (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent CollectiblesAlbumOpenedEvent(string albumId, string iteration, string source) =>
            Event(nameof(CollectiblesAlbumOpenedEvent), ("albumId", albumId), ("iteration", iteration), ("source", source));

        public static EventStreamEvent CollectiblesSetCompletionRestoredEvent(string count) => Event(nameof(CollectiblesSetCompletionRestoredEvent), ("count", count));

        public static EventStreamEvent CollectiblesAlbumCompletionRestoredEvent(string count) => Event(nameof(CollectiblesAlbumCompletionRestoredEvent), ("count", count));

        public static EventStreamEvent CollectiblesSetClickedEvent(string albumId, string setId) =>
            Event(nameof(CollectiblesSetClickedEvent), ("albumId", albumId), ("setId", setId));

        public static EventStreamEvent CollectiblesBigCardInfoButtonClickedEvent(string cardId) =>
            Event(nameof(CollectiblesBigCardInfoButtonClickedEvent), ("cardId", cardId));

        public static EventStreamEvent CollectiblesMenuClickedEvent(string item) =>
            Event(nameof(CollectiblesMenuClickedEvent), ("item", item));

        public static EventStreamEvent CollectiblesMenuShowedEvent(string showed) =>
            Event(nameof(CollectiblesMenuShowedEvent), ("showed", showed));

        public static EventStreamEvent CollectiblesAceItClickedEvent(string clickId) =>
            Event(nameof(CollectiblesAceItClickedEvent), ("clickId", clickId));

        public static EventStreamEvent CollectiblesSetCompletedOfflineEvent(string setId) =>
            Event(nameof(CollectiblesSetCompletedOfflineEvent), ("setId", setId));

        public static EventStreamEvent CollectiblesAlbumCompletedOfflineEvent(string albumId) =>
            Event(nameof(CollectiblesAlbumCompletedOfflineEvent), ("albumId", albumId));

        public static EventStreamEvent CollectiblesCardsReceivedAccumulationTriggerEvent(string triggerType, string messageTriggerType,
            string accumulatedMessageCount, string accumulatedTotalCardsCount, string accumulatedShinyCardsCount) =>
            Event(nameof(CollectiblesCardsReceivedAccumulationTriggerEvent), ("triggerType", triggerType),
                ("messageTriggerType", messageTriggerType), ("accumulatedMessageCount", accumulatedMessageCount),
                ("accumulatedTotalCardsCount", accumulatedTotalCardsCount), ("accumulatedShinyCardsCount", accumulatedShinyCardsCount));
    }
}
