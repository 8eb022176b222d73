/*
 * Keeps one shared instance of each hidden-object event channel so publishers and subscribers meet
 * on the same objects. Item clicks and hint uses carry a string, hint purchases a long and round
 * starts a round model. The hint offer is an awaitable event that carries a purchase source.
 */
namespace BRITEVEX.HiddenObject.Service
{
    using Core.Events;
    using Core.Utils;
    using Model;

    public class HiddenObjectEventAggregator : IHiddenObjectEventAggregator
    {
        private EventSource<HiddenObjectRoundModel> _roundStarted;

        public HiddenObjectEventAggregator()
        {
            ItemClicked = new EventSource<string>();
            HintUsed = new EventSource<string>();
            HintsPurchased = new EventSource<long>();
            ShowHintOffer = new AsyncEvent<HiddenObjectPurchaseSource>();
            RoundStarted = new EventSource<HiddenObjectRoundModel>();
        }

        public EventSource<string> ItemClicked { get; }
        public EventSource<string> HintUsed { get; }
        public EventSource<long> HintsPurchased { get; }
        public EventSource<HiddenObjectRoundModel> RoundStarted { get; }
        public AsyncEvent<HiddenObjectPurchaseSource> ShowHintOffer { get; }
    }
}
