/*
 * Holds the auctions sync while the intro flow runs. AuctionsIntroFlowStarted on the internal
 * auctions topic calls StartSync, and AuctionsIntroFlowFinished calls EndSync.
 */
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.Auctions.View.Sync
{
    public class AuctionsIntroFlowSyncContext : AuctionsSyncContextBase
    {
        public AuctionsIntroFlowSyncContext(IEventBusSubscriber subscriber) : base(subscriber)
        {
        }

        public override AuctionsSyncType SyncType => AuctionsSyncType.IntroductionFlow;

        protected override void SubscribeToEvents()
        {
            // Both handles replace whatever Subscriptions held before, and each maps to a handler
            // without a payload.
            Subscriptions = new []
            {
                Subscriber.SubscribeSimple("AuctionsInternalTopic", "AuctionsIntroFlowStarted", StartSync),
                Subscriber.SubscribeSimple("AuctionsInternalTopic", "AuctionsIntroFlowFinished", EndSync)
            };
        }
    }
}
