// Stand-in for the framework's event-stream events (BRITEVEX.Analytics.EventStreaming.Events.ES), continued: the
// hero mini-game events.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent PuzzleMiniGameActivationEvent(string source, string gameType) =>
            Event(nameof(PuzzleMiniGameActivationEvent), ("source", source), ("gameType", gameType));
    }
}
