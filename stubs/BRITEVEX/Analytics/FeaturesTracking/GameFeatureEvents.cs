// Stand-in for the framework's feature dialog analytics events (BRITEVEX.Analytics.FeaturesTracking.GameFeatureEvents):
// the event of a dialog shown and of a player's action in it, with the feature, the dialog and the message it is for.
using System.Collections.Generic;
using EventStreaming;

namespace BRITEVEX.Analytics.FeaturesTracking
{
    public static class GameFeatureEvents
    {
        public static EventStreamEvent GameFeatureDialogImpressionSuccessEvent(string feature, string dialog, string messageId) =>
            new EventStreamEvent("GameFeatureDialogImpressionSuccessEvent")
            {
                Fields = new[] { Field("feature", feature), Field("dialog", dialog), Field("messageId", messageId) }
            };

        public static EventStreamEvent GameFeatureDialogUserActionEvent(string feature, string dialog, string action, string messageId) =>
            new EventStreamEvent("GameFeatureDialogUserActionEvent")
            {
                Fields = new[] { Field("feature", feature), Field("dialog", dialog), Field("action", action), Field("messageId", messageId) }
            };

        public static EventStreamEvent GameFeatureDialogImpressionFailEvent(string feature, string dialog, string errorCode) =>
            new EventStreamEvent("GameFeatureDialogImpressionFailEvent")
            {
                Fields = new[] { Field("feature", feature), Field("dialog", dialog), Field("errorCode", errorCode) }
            };

        private static KeyValuePair<string, string> Field(string key, string value) => new KeyValuePair<string, string>(key, value);
    }
}
