// Stand-in for the framework's event-stream events of the bonuses' settings (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>A bonus kind's settings could not be read from the bonus service.</summary>
        public static EventStreamEvent BonusServiceRequestErrorEvent(string message) =>
            Event(nameof(BonusServiceRequestErrorEvent), ("message", message));
    }
}
