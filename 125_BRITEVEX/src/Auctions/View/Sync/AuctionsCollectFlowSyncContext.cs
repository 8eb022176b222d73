/*
 * Holds the auctions sync during the collect flow. AuctionsCollectFlowStarted on the internal
 * auctions topic calls StartSync, and AuctionsCollectFlowFinished calls EndSync.
 */
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.Auctions.View.Sync
{
    public class AuctionsCollectFlowSyncContext : AuctionsSyncContextBase
    {
        public AuctionsCollectFlowSyncContext(IEventBusSubscriber subscriber) : base(subscriber)
        {
        }

        public override AuctionsSyncType SyncType => AuctionsSyncType.CollectFlow;

        protected override void SubscribeToEvents()
        {
            // A finished event still reaches EndSync even if no started event came before it.
            Subscriptions = new []
            {
                Subscriber.SubscribeSimple("AuctionsInternalTopic", "AuctionsCollectFlowStarted", StartSync),
                Subscriber.SubscribeSimple("AuctionsInternalTopic", "AuctionsCollectFlowFinished", EndSync)
            };
        }
    }
}
