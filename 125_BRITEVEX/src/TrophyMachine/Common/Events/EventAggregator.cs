/*
 * Exposes a single GameStateChanged event source, created once per aggregator instance.
 */
using Core.Events;

namespace BRITEVEX.TrophyMachine.Common.Events
{
    internal class EventAggregator : IEventAggregator
    {
        public EventSource GameStateChanged { get; } = new EventSource();
    }
}
