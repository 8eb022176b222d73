/*
 * Collector for "double_xp" rewards. Its only after-collection step is to call the promotions
 * service's UpdatePromotions with false. It ignores the controller, the rewards and the token, and
 * returns the service task directly, so any failure reaches the caller.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using JetBrains.Annotations;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.Promotions;

namespace BRITEVEX.LevelMap.FeaturesManagement.Collector
{
    public class LevelMapDoubleXpRewardCollector : LevelMapRewardCollectorBase
    {
        private readonly PromotionsUpdateService _promotionsUpdateService;

        public LevelMapDoubleXpRewardCollector(ICommandFactory commandFactory, IEventBusPublisher eventBusPublisher, [NotNull] PromotionsUpdateService promotionsUpdateService) :
            base(commandFactory, eventBusPublisher)
        {
            _promotionsUpdateService = promotionsUpdateService;
        }

        public override string RewardType => "double_xp";

        public override Task AfterCollectionFlow(IControllerBase controller, LevelMapRewardModel[] rewards, CancellationToken token) =>
            _promotionsUpdateService.UpdatePromotions(false);
    }
}
