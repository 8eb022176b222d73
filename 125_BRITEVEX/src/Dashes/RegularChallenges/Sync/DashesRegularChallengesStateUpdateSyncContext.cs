/*
 * Tracks a regular-challenges state update as a sync of type StateUpdate. It subscribes to the
 * StateUpdateStarted and StateUpdateFinished events on the regular challenges channel and maps
 * them to the base StartSync and EndSync. Both subscriptions are kept in Subscriptions.
 */
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Dashes.Common.Sync;
using System;

namespace BRITEVEX.Dashes.RegularChallenges.Sync
{
    public class DashesRegularChallengesStateUpdateSyncContext : DashesSyncContextBase
    {
        public DashesRegularChallengesStateUpdateSyncContext(IEventBusSubscriber subscriber) : base(subscriber) { }
        public override DashesSyncType SyncType => DashesSyncType.StateUpdate;

        protected override void SubscribeToEvents()
        {
            Subscriptions = new IDisposable[]
            {
                Subscriber.SubscribeSimple("BRITEVEX.Dashes.RegularChallenges",
                    "StateUpdateStarted", StartSync),
                Subscriber.SubscribeSimple("BRITEVEX.Dashes.RegularChallenges",
                    "StateUpdateFinished", EndSync)
            };
        }
    }
}
