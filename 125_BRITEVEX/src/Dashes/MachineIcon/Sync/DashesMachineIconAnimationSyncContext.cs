/*
 * Ties the WidgetAnimation sync type to the machine icon's update lifecycle. A
 * MachineIconUpdateStarted event on the machine-icon channel calls the base StartSync, and a
 * MachineIconUpdateFinished event calls EndSync. Both subscriptions are kept in the inherited
 * Subscriptions array.
 */
using EventBus;
using EventBus.Extensions;
using JetBrains.Annotations;
using BRITEVEX.Dashes.Common.Sync;

namespace BRITEVEX.Dashes.MachineIcon.Sync
{
    public class DashesMachineIconAnimationSyncContext : DashesSyncContextBase
    {
        public DashesMachineIconAnimationSyncContext([NotNull] IEventBusSubscriber subscriber) : base(subscriber)
        {
        }

        public override DashesSyncType SyncType => DashesSyncType.WidgetAnimation;

        protected override void SubscribeToEvents()
        {
            Subscriptions = new[]
            {
                Subscriber.SubscribeSimple("BRITEVEX.Dashes.MachineIcon", "MachineIconUpdateStarted", StartSync),
                Subscriber.SubscribeSimple("BRITEVEX.Dashes.MachineIcon", "MachineIconUpdateFinished", EndSync)
            };
        }
    }
}
