/*
 * Routes the "StateUpdateStarted" and "StateUpdateFinished" events on the super challenges channel
 * to the base context's StartSync and EndSync, and reports the StateUpdate sync type.
 */
using System;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Dashes.Common.Sync;

namespace BRITEVEX.Dashes.SuperChallenges.Sync
{
    public class DashesSuperChallengesStateUpdateSyncContext : DashesSyncContextBase
    {
        public DashesSuperChallengesStateUpdateSyncContext(IEventBusSubscriber subscriber) : base(subscriber)
        {
        }

        public override DashesSyncType SyncType => DashesSyncType.StateUpdate;

        protected override void SubscribeToEvents()
        {  
            Subscriptions = new IDisposable[]
            {
                Subscriber.SubscribeSimple("BRITEVEX.Dashes.SuperChallenges", "StateUpdateStarted", StartSync),
                Subscriber.SubscribeSimple("BRITEVEX.Dashes.SuperChallenges", "StateUpdateFinished", EndSync)
            };
        }
    }
}
