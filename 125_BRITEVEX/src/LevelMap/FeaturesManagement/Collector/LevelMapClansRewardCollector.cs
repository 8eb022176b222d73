/*
 * Collector for "open_clans" rewards. After collection it refreshes the clans-arena and
 * jackpot-arena segment features, then opens the clan arena on the controller unless the token was
 * cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Interfaces.Command;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.LevelMap.FeaturesManagement.Collector
{
    public class LevelMapClansRewardCollector : LevelMapRewardCollectorBase
    {
        public LevelMapClansRewardCollector(ICommandFactory commandFactory, IEventBusPublisher eventBusPublisher) :
            base(commandFactory, eventBusPublisher)
        {
        }

        public override string RewardType => "open_clans";

        public override async Task AfterCollectionFlow(IControllerBase controller, LevelMapRewardModel[] rewards, CancellationToken token)
        {
            await ActivateFeatureBySegments(token, GameFeature.Minigames_ClansArena, GameFeature.Minigames_JackpotArena);
            if (token.IsCancellationRequested)
            {
                return;
            }
            // The token is not passed to the open command, so cancellation only takes effect
            // before the command starts.
            await CommandFactory.Get<IOpenClanArenaCommand>().Execute(controller);
        }
    }
}
