// Stand-in for the framework's event-stream events of the shiny challenge (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The player asked for more shiny cards, from the given source.</summary>
        public static EventStreamEvent CollectiblesGetShinyCardsEvent(string source) =>
            Event(nameof(CollectiblesGetShinyCardsEvent), ("source", source));
    }
}
