// Stand-in for the framework's event-stream event factory (BRITEVEX.Analytics.EventStreaming.Events.ES), the events of
// the trophies (109): widget, received popup and panel clicks, each with the session id of the trophies' analytics.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent TrophiesWidgetClickedEvent(string guid) =>
            Event(nameof(TrophiesWidgetClickedEvent), ("guid", guid));

        public static EventStreamEvent TrophiesReceivingCloseClickedEvent(string guid) =>
            Event(nameof(TrophiesReceivingCloseClickedEvent), ("guid", guid));

        public static EventStreamEvent TrophiesReceivingSpinNowClickedEvent(string guid) =>
            Event(nameof(TrophiesReceivingSpinNowClickedEvent), ("guid", guid));

        public static EventStreamEvent TrophiesMedalsToProfileButtonClickedEvent(string guid) =>
            Event(nameof(TrophiesMedalsToProfileButtonClickedEvent), ("guid", guid));
    }
}
