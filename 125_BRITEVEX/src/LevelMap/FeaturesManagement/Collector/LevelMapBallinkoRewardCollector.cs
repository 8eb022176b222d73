/*
 * Collector for "ballinko" rewards. After collection it refreshes the Pachinko segment feature and
 * returns early if the token was cancelled. Otherwise it sends "PlayPachinko" on the
 * "PachinkoTopic" through the generic command proxy, passing the controller, the token and the
 * board id from the first reward's SKU data.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.Pachinko.API.Model;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.LevelMap.FeaturesManagement.Collector
{
    public class LevelMapBallinkoRewardCollector : LevelMapRewardCollectorBase
    {
        private readonly GenericCommandProxy _commandProxy;

        public LevelMapBallinkoRewardCollector(ICommandFactory commandFactory, IEventBusPublisher eventBusPublisher, GenericCommandProxy commandProxy) :
            base(commandFactory, eventBusPublisher)
        {
            _commandProxy = commandProxy;
        }

        public override string RewardType => "ballinko";

        public override async Task AfterCollectionFlow(IControllerBase controller, LevelMapRewardModel[] rewards, CancellationToken token)
        {
            await ActivateFeatureBySegments(token, GameFeature.Pachinko);
            if (token.IsCancellationRequested)
            {
                return;
            }
            // Needs at least one reward. The cast throws if the SKU data has another type. A null
            // SkuDataModel casts to null, so the board id becomes null.
            await _commandProxy.Execute<PlayPachinkoParams>("PachinkoTopic", "PlayPachinko", new PlayPachinkoParams(controller, token, ((LevelMapBallinkoSkuDataModel)rewards[0].SkuDataModel)?.BoardId));
        }
    }
}
