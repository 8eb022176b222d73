// Stand-in for the framework's event-stream event factory (BRITEVEX.Analytics.EventStreaming.Events.ES), the events of
// the user score (coin balance) service.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent UserScoreServiceRequestErrorEvent(string message, string stackTrace) =>
            Event(nameof(UserScoreServiceRequestErrorEvent), ("message", message), ("stackTrace", stackTrace));
    }
}
