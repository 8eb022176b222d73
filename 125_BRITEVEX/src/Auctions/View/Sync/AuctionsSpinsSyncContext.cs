/*
 * Treats a machine spin as an active sync window for anything waiting on spins. A normal spin
 * start or a free spin start opens the window. A slot activities update closes it, but only once
 * no bonus is active and no popup is left.
 */
using System;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.EventBusExtensions.Slots;

namespace BRITEVEX.Auctions.View.Sync
{
    public class AuctionsSpinsSyncContext : AuctionsSyncContextBase
    {
        public AuctionsSpinsSyncContext(IEventBusSubscriber subscriber) : base(subscriber)
        {
        }

        public override AuctionsSyncType SyncType => AuctionsSyncType.SpinInMachine;

        protected override void SubscribeToEvents()
        {
            Subscriptions = new[]
            {
                Subscriber.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted", 
                    StartSync),
                Subscriber.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "FreeSpinStarted", 
                    StartSync),
                // do not stop sync when extra aspects are shown like missions or scatter context
                Subscriber.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", 
                    OnSlotActivitiesUpdated)
            };
        }

        private void OnSlotActivitiesUpdated(SlotActivityContext context)
        {
            // While a bonus runs or popups remain, the window stays open and waiters keep waiting.
            if (context.AreAnyBonusesActive || context.AreAnyPopupsLeft)
            {
                return;
            }

            EndSync();
        }
    }
}
