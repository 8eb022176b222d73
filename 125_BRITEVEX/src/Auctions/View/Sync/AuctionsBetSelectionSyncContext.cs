/*
 * Holds the auctions sync while the bet selection popup is open. ShowBetSelectionPopup on the
 * machines activity topic calls StartSync, and BetSelectionPopupClosed calls EndSync.
 */
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.Auctions.View.Sync
{
    public class AuctionsBetSelectionSyncContext : AuctionsSyncContextBase
    {
        public AuctionsBetSelectionSyncContext(IEventBusSubscriber subscriber) : base(subscriber)
        {
        }

        public override AuctionsSyncType SyncType => AuctionsSyncType.BetSelectionPopup;

        protected override void SubscribeToEvents()
        {
            // Both handles go into Subscriptions, replacing whatever that array held before.
            Subscriptions = new []
            {
                Subscriber.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "ShowBetSelectionPopup", StartSync),
                Subscriber.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "BetSelectionPopupClosed", EndSync)
            };
        }
    }
}
