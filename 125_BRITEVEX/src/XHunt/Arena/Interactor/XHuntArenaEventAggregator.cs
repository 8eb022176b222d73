/*
 * Holds three arena-wide EventSource signals, each created once per aggregator instance.
 * XHuntArenaPresenter raises ArenaShown right after it requests the modal.
 */
using Core.Events;

namespace BRITEVEX.XHunt.Arena.Interactor
{
    public class XHuntArenaEventAggregator : IXHuntArenaEventAggregator
    {
        public EventSource RequestCloseArena { get; } = new EventSource();

        public EventSource ArenaShown { get; } = new EventSource();

        public EventSource PaymentDone { get; } = new EventSource();
    }
}
