/*
 * Collector for "open_piggy" rewards. Its after-collection step only refreshes the gold-coin store
 * packages segment feature. It ignores the controller and the rewards, and does not check the
 * token afterwards.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.LevelMap.FeaturesManagement.Collector
{
    public class LevelMapOpenPiggyRewardCollector : LevelMapRewardCollectorBase
    {
        public LevelMapOpenPiggyRewardCollector(ICommandFactory commandFactory, IEventBusPublisher eventBusPublisher) :
            base(commandFactory, eventBusPublisher)
        {
        }

        public override string RewardType => "open_piggy";

        public override Task AfterCollectionFlow(IControllerBase controller, LevelMapRewardModel[] rewards, CancellationToken token) =>
            ActivateFeatureBySegments(token,
	            GameFeature.Shop_Sloto_Gold_Coin_Store_Packages);
    }
}
