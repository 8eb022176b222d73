/*
 * Shares three arena event sources: a request to close, arena shown, and payment done.
 */
using Core.Events;

namespace BRITEVEX.XHunt.Arena.Interactor
{
    public interface IXHuntArenaEventAggregator
    {
        EventSource RequestCloseArena { get; }
        EventSource ArenaShown { get; }
        EventSource PaymentDone { get; }
    }
}
