// Stand-in for the framework's event-stream events of the hero mini-games (125/HeroesMiniGames)
// (BRITEVEX.Analytics.EventStreaming.Events.ES): each carries the values its callers give, under their names.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The basket the player picked (its position).</summary>
        public static EventStreamEvent OneOfThreeMiniGameChoiseEvent(string position) =>
            Event(nameof(OneOfThreeMiniGameChoiseEvent), ("position", position));
    }
}
