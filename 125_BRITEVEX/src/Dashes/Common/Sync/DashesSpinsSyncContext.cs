/*
 * A sync context of type SpinInMachine. It opens a wait cycle whenever a regular or free spin
 * starts on a machine, and closes it once slot activities settle.
 */
using EventBus;
using EventBus.Extensions;
using BRITEVEX.EventBusExtensions.Slots;

namespace BRITEVEX.Dashes.Common.Sync
{
    public class DashesSpinsSyncContext : DashesSyncContextBase
    {
        public DashesSpinsSyncContext(IEventBusSubscriber subscriber) : base(subscriber)
        {
        }

        public override DashesSyncType SyncType => DashesSyncType.SpinInMachine;

        protected override void SubscribeToEvents()
        {
            Subscriptions = new[]
            {
                Subscriber.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted", StartSync),
                Subscriber.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "FreeSpinStarted", StartSync),
                Subscriber.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", OnSlotActivitiesUpdated),
            };
        }

        private void OnSlotActivitiesUpdated(SlotActivityContext context)
        {
            // Both conditions must be clear; an update with a bonus still active or a popup still
            // pending leaves the cycle open.
            if (!context.AreAnyBonusesActive && !context.AreAnyPopupsLeft)
            {
                EndSync();
            }
        }
    }
}
