// Stand-in for the framework's event-stream events of the hunt (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The hunt's arena was opened from the given source.</summary>
        public static EventStreamEvent XhuntOpenedEvent(string openingSource) =>
            Event(nameof(XhuntOpenedEvent), ("openingSource", openingSource));

        /// <summary>A button of the hunt's arena was tapped (what it opens).</summary>
        public static EventStreamEvent XhuntArenaClickEvent(string openTarget) =>
            Event(nameof(XhuntArenaClickEvent), ("openTarget", openTarget));
    }
}
