/*
 * Exposes one event source that signals game state changes.
 */
using Core.Events;

namespace BRITEVEX.AceMachine.Common.Events
{
    internal interface IEventAggregator
    {
        EventSource GameStateChanged { get; }
    }
}
