/*
 * Holds the auctions sync during the recovery flow. AuctionsRecoveryFlowStarted on the internal
 * auctions topic calls StartSync, and AuctionsRecoveryFlowFinished calls EndSync.
 */
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.Auctions.View.Sync
{
    public class AuctionsRecoveryFlowSyncContext : AuctionsSyncContextBase
    {
        public AuctionsRecoveryFlowSyncContext(IEventBusSubscriber subscriber) : base(subscriber)
        {
        }

        public override AuctionsSyncType SyncType => AuctionsSyncType.RecoveryFlow;

        protected override void SubscribeToEvents()
        {
            // Each event maps to a parameterless handler through SubscribeSimple, and both handles
            // replace the previous Subscriptions.
            Subscriptions = new []
            {
                Subscriber.SubscribeSimple("AuctionsInternalTopic", "AuctionsRecoveryFlowStarted", StartSync),
                Subscriber.SubscribeSimple("AuctionsInternalTopic", "AuctionsRecoveryFlowFinished", EndSync)
            };
        }
    }
}
