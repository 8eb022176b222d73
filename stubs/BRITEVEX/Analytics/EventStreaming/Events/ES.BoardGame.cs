// Stand-in for the framework's event-stream events of the board games' moves-received popup
// (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The player answered the moves-received popup (later, roll now or close).</summary>
        public static EventStreamEvent TokensReceivedDialogActionEvent(string maxTokens, string tokens, string eventId, string userAction, string boardType) =>
            Event(nameof(TokensReceivedDialogActionEvent), ("maxTokens", maxTokens), ("tokens", tokens), ("eventId", eventId), ("userAction", userAction), ("boardType", boardType));

        /// <summary>The moves-received popup was not shown, and why.</summary>
        public static EventStreamEvent TokensReceivedDialogSkippedEvent(string maxTokens, string tokens, string eventId, string boardType, string reason) =>
            Event(nameof(TokensReceivedDialogSkippedEvent), ("maxTokens", maxTokens), ("tokens", tokens), ("eventId", eventId), ("boardType", boardType), ("reason", reason));

        /// <summary>The moves-received popup's assets did not load, so it was not shown.</summary>
        public static EventStreamEvent TokensReceivedDialogImpressionFailEvent(string maxTokens, string tokens, string eventId, string boardType) =>
            Event(nameof(TokensReceivedDialogImpressionFailEvent), ("maxTokens", maxTokens), ("tokens", tokens), ("eventId", eventId), ("boardType", boardType));

        /// <summary>The moves-received popup was shown.</summary>
        public static EventStreamEvent TokensReceivedDialogImpressionSuccessEvent(string maxTokens, string tokens, string eventId, string boardType) =>
            Event(nameof(TokensReceivedDialogImpressionSuccessEvent), ("maxTokens", maxTokens), ("tokens", tokens), ("eventId", eventId), ("boardType", boardType));
    }
}
