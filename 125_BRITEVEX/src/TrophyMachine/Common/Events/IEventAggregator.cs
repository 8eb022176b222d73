/*
 * Exposes the game state change event source.
 */
using Core.Events;

namespace BRITEVEX.TrophyMachine.Common.Events
{
    internal interface IEventAggregator
    {
        EventSource GameStateChanged { get; }
    }
}
