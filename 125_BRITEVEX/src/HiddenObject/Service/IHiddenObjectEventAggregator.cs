/*
 * Hidden object events. An enum names the purchase sources, and an aggregator exposes event
 * sources for item clicks, hint use, purchased hint counts as long and round starts, plus an async
 * hint offer event that takes a purchase source.
 */
using Core.Events;
using Core.Utils;
using BRITEVEX.HiddenObject.Model;

namespace BRITEVEX.HiddenObject.Service {
    public enum HiddenObjectPurchaseSource {
        BulbIndicator,
        AutoPo
    }

    public interface IHiddenObjectEventAggregator {
        EventSource<string> ItemClicked { get; }
        EventSource<string> HintUsed { get; }
        EventSource<long> HintsPurchased { get; }
        EventSource<HiddenObjectRoundModel> RoundStarted { get; }
        AsyncEvent<HiddenObjectPurchaseSource> ShowHintOffer { get; }
    }
}
