/*
 * Collector for "finish_map" rewards with no extra work. The base no-op hooks let the provider
 * resolve this type without failing.
 */
using EventBus;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.FeaturesManagement.Collector
{
	public class LevelMapFinishMapRewardCollector : LevelMapRewardCollectorBase
	{
		public LevelMapFinishMapRewardCollector(ICommandFactory commandFactory, IEventBusPublisher eventBusPublisher) :
			base(commandFactory, eventBusPublisher)
		{
		}

		public override string RewardType => "finish_map";
	}
}
