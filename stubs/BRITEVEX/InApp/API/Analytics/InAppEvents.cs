// Stand-in for the in-app API's analytics events (BRITEVEX.InApp.API.Analytics.InAppEvents): the event-stream events
// of a message shown and of the player's action on it.
using System.Collections.Generic;
using BRITEVEX.InApp.API.Model;
using EventStreaming;

namespace BRITEVEX.InApp.API.Analytics
{
    public static class InAppEvents
    {
        public static EventStreamEvent InAppUserActionEvent(UserMessageModel message, UserActionType userAction) =>
            new EventStreamEvent("InAppUserAction")
            {
                Fields = new[]
                {
                    Field("inapp_id", message?.Id.ToString()),
                    Field("action", message?.Data?.Action.ToString()),
                    Field("user_action", userAction.ToString()),
                },
            };

        /// <summary>A message was shown; next is the message shown after it (a banner's neighbour), if any.</summary>
        public static EventStreamEvent InAppImpressionSuccessEvent(UserMessageModel message, UserMessageModel next = null) =>
            new EventStreamEvent("InAppImpressionSuccess")
            {
                Fields = new[]
                {
                    Field("inapp_id", message?.Id.ToString()),
                    Field("next_inapp_id", next == null || next == UserMessageModel.Empty ? null : next.Id.ToString()),
                },
            };

        /// <summary>A message could not be shown (its content did not load), on the network the player last had.</summary>
        public static EventStreamEvent InAppImpressionFailEvent(UserMessageModel message, string networkType) =>
            new EventStreamEvent("InAppImpressionFail")
            {
                Fields = new[] { Field("inapp_id", message?.Id.ToString()), Field("network_type", networkType) },
            };

        /// <summary>A message's video started, in the funnel given (a FunnelType).</summary>
        public static EventStreamEvent VideoInappStartedEvent(UserMessageModel message, int funnel) => VideoEvent("VideoInappStarted", message, funnel);

        public static EventStreamEvent VideoInappFinishedEvent(UserMessageModel message, int funnel) => VideoEvent("VideoInappFinished", message, funnel);

        public static EventStreamEvent VideoInappClosedEvent(UserMessageModel message, bool completed, int funnel)
        {
            var e = VideoEvent("VideoInappClosed", message, funnel);
            e.Fields = new List<KeyValuePair<string, string>>(e.Fields) { Field("completed", completed.ToString()) }.ToArray();
            return e;
        }

        private static EventStreamEvent VideoEvent(string name, UserMessageModel message, int funnel) =>
            new EventStreamEvent(name)
            {
                Fields = new[] { Field("inapp_id", message?.Id.ToString()), Field("funnel", funnel.ToString()) },
            };

        private static KeyValuePair<string, string> Field(string key, string value) => new KeyValuePair<string, string>(key, value);
    }
}
