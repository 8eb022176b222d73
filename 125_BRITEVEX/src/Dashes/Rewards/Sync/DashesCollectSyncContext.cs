/*
 * Tracks the Collect sync: CollectStarted from DashesCollectRewardsCommand starts it and
 * CollectFinished ends it.
 */
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Dashes.Common.Sync;

namespace BRITEVEX.Dashes.Rewards.Sync
{
	public class DashesCollectSyncContext : DashesSyncContextBase
	{
		public override DashesSyncType SyncType => DashesSyncType.Collect;

		public DashesCollectSyncContext(IEventBusSubscriber subscriber) : base(subscriber) { }

		protected override void SubscribeToEvents()
		{
			// Both subscriptions are kept in Subscriptions.
			Subscriptions = new[]
			{
				Subscriber.SubscribeSimple(DashesRewardsEventBus.InternalTopic, DashesRewardsEventBus.CollectStarted, StartSync),

				Subscriber.SubscribeSimple(DashesRewardsEventBus.InternalTopic, DashesRewardsEventBus.CollectFinished, EndSync)
			};
		}
	}
}
