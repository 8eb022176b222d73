/*
 * Collector for "free_piggy" rewards. After collection it takes the coin and star amounts from the
 * rewards by SKU id and runs the break-piggy command with them, the controller's view context and
 * the controller's stop token.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.PiggyBank.API.Command;
using Array = System.Array;

namespace BRITEVEX.LevelMap.FeaturesManagement.Collector
{
    public class LevelMapFreePiggyRewardCollector : LevelMapRewardCollectorBase
    {
        public LevelMapFreePiggyRewardCollector(ICommandFactory commandFactory, IEventBusPublisher eventBusPublisher) :
            base(commandFactory, eventBusPublisher)
        {
        }

        public override string RewardType => "free_piggy";

        public override Task AfterCollectionFlow(IControllerBase controller, LevelMapRewardModel[] rewards, CancellationToken token)
        {
            // A missing SKU counts as 0. For example, rewards holding only a Piggy reward with
            // result 5000 give 5000 coins and 0 stars. Only the first match of each SKU is used.
            var coinsAmount = rewards.FirstOrDefault(x => x.SkuId == LevelMapSkuId.Piggy)?.RewardResult ?? 0;
            var starsAmount = rewards.FirstOrDefault(x => x.SkuId == LevelMapSkuId.PiggyPinata)?.RewardResult ?? 0;
            // This uses controller.StopToken, not the token parameter, so it needs a non-null
            // controller.
            return CommandFactory.Get<IBreakPiggyFromRewardCommand>().Execute(coinsAmount, starsAmount, controller.ViewContext, controller.StopToken);
        }
    }
}
