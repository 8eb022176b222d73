// Stand-in for the framework's event-stream event factory (BRITEVEX.Analytics.EventStreaming.Events.ES), the unlocked
// feature popup's: closed, or "check it out", with the feature's id.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent UnlockFeatureClosedActionEvent(string featureId) =>
            Event(nameof(UnlockFeatureClosedActionEvent), ("featureId", featureId));

        public static EventStreamEvent UnlockFeatureCheckItOutActionEvent(string featureId) =>
            Event(nameof(UnlockFeatureCheckItOutActionEvent), ("featureId", featureId));
    }
}
