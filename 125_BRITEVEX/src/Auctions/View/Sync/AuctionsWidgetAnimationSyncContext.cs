/*
 * Treats a widget animation as a sync window. The start event on the internal auctions topic opens
 * the window and the finish event closes it, so waiters resume when the animation ends.
 */
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.Auctions.View.Sync
{
    public class AuctionsWidgetAnimationSyncContext : AuctionsSyncContextBase
    {
        public AuctionsWidgetAnimationSyncContext(IEventBusSubscriber subscriber) : base(subscriber)
        {
        }

        public override AuctionsSyncType SyncType => AuctionsSyncType.WidgetAnimation;

        protected override void SubscribeToEvents()
        {
            Subscriptions = new[]
            {
                Subscriber.SubscribeSimple("AuctionsInternalTopic", "WidgetAnimationStarted",
                    StartSync),
                Subscriber.SubscribeSimple("AuctionsInternalTopic", "WidgetAnimationFinished",
                    EndSync)
            };
        }
    }
}
