// Stand-in for the framework's event-stream events of the news feed (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent NewsFeedImpressionSuccessEvent(string openSource, string inAppIds, string contentTypes) =>
            Event(nameof(NewsFeedImpressionSuccessEvent), ("openSource", openSource), ("inAppIds", inAppIds), ("contentTypes", contentTypes));

        public static EventStreamEvent NewsFeedImpressionFailedEvent(string reason) =>
            Event(nameof(NewsFeedImpressionFailedEvent), ("reason", reason));

        public static EventStreamEvent NewsFeedClosedEvent(string closeSource) =>
            Event(nameof(NewsFeedClosedEvent), ("closeSource", closeSource));

        public static EventStreamEvent NewsFeedAutoscrollStartEvent(string inAppId, string url, string type, string priority, string action,
            string actionData, string eventType, string contentType, string rotation) =>
            Event(nameof(NewsFeedAutoscrollStartEvent), ("inAppId", inAppId), ("url", url), ("type", type), ("priority", priority),
                ("action", action), ("actionData", actionData), ("eventType", eventType), ("contentType", contentType), ("rotation", rotation));

        public static EventStreamEvent NewsFeedAutoscrollFinishEvent(string inAppId, string url, string type, string priority, string action,
            string actionData, string eventType, string contentType, string finishSource) =>
            Event(nameof(NewsFeedAutoscrollFinishEvent), ("inAppId", inAppId), ("url", url), ("type", type), ("priority", priority),
                ("action", action), ("actionData", actionData), ("eventType", eventType), ("contentType", contentType), ("finishSource", finishSource));

        public static EventStreamEvent NewsFeedVideoPauseEvent(string inAppId, string url, string type, string priority, string action,
            string actionData, string eventType, string contentType) =>
            Event(nameof(NewsFeedVideoPauseEvent), ("inAppId", inAppId), ("url", url), ("type", type), ("priority", priority),
                ("action", action), ("actionData", actionData), ("eventType", eventType), ("contentType", contentType));

        public static EventStreamEvent NewsFeedVideoResumeEvent(string inAppId, string url, string type, string priority, string action,
            string actionData, string eventType, string contentType) =>
            Event(nameof(NewsFeedVideoResumeEvent), ("inAppId", inAppId), ("url", url), ("type", type), ("priority", priority),
                ("action", action), ("actionData", actionData), ("eventType", eventType), ("contentType", contentType));

        /// <summary>The player's action on an in-app message (the fields of a message, each null when there is none).</summary>
        public static EventStreamEvent InAppUserActionEvent(string inAppId, string url, string type, string priority, string action,
            string actionData, string eventType, string contentType, string userAction) =>
            Event(nameof(InAppUserActionEvent), ("inAppId", inAppId), ("url", url), ("type", type), ("priority", priority),
                ("action", action), ("actionData", actionData), ("eventType", eventType), ("contentType", contentType), ("userAction", userAction));
    }
}
