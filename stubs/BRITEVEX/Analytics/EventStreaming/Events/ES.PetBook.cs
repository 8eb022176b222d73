// Stand-in for the framework's event-stream events of the pet book (BRITEVEX.Analytics.EventStreaming.Events.ES): a
// page-complete bonus that could not be started on restore, with the bonus and the error.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent HappypawsSuperFsBonusErrorEvent(string guid, string errorMessage) =>
            Event(nameof(HappypawsSuperFsBonusErrorEvent), ("guid", guid), ("errorMessage", errorMessage));
    }
}
