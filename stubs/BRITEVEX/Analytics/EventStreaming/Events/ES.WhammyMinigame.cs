// Stand-in for the framework's event-stream events of the whammy spin mini-game (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The whammy spin was stopped, by the player or automatically, after the given time (ms).</summary>
        public static EventStreamEvent WhammyMinigameStopEvent(string automatedStop, string time) =>
            Event(nameof(WhammyMinigameStopEvent), ("automatedStop", automatedStop), ("time", time));
    }
}
