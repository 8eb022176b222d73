/*
 * Holds the auctions sync from construction until a slot is ready. The constructor calls
 * StartSync, and each SlotReady event on the machines slot activities topic calls EndSync.
 */
using EventBus;

namespace BRITEVEX.Auctions.View.Sync
{
    public class AuctionsMachineInitSyncContext : AuctionsSyncContextBase
    {
        public override AuctionsSyncType SyncType => AuctionsSyncType.MachineInit;

        public AuctionsMachineInitSyncContext(IEventBusSubscriber subscriber) : base(subscriber)
        {
            StartSync();
        }

        protected override void SubscribeToEvents()
        {
            Subscriptions = new []
            {
                Subscriber.Subscribe<int>("BRITEVEX.Machines:SlotActivities", "SlotReady", OnSlotReady)
            };
        }

        /// <summary>
        /// The slot id is ignored, so any slot that becomes ready ends the hold.
        /// </summary>
        private void OnSlotReady(int slotId)
        {
            EndSync();
        }
    }
}
