/*
 * Collector for "open_album" rewards. After collection it refreshes the cards features, using two
 * segment ids and one feature string in a single update. If the token was not cancelled, it then
 * asks the cards module through the generic command proxy to open its gallery with the
 * controller's view context and the level-map rewards source.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.API.Gallery;

namespace BRITEVEX.LevelMap.FeaturesManagement.Collector
{
    public class LevelMapCollectiblesRewardCollector : LevelMapRewardCollectorBase
    {
        private readonly GenericCommandProxy _commandProxy;

        public LevelMapCollectiblesRewardCollector(ICommandFactory commandFactory, IEventBusPublisher eventBusPublisher, GenericCommandProxy commandProxy) :
            base(commandFactory, eventBusPublisher)
        {
            _commandProxy = commandProxy;
        }

        public override string RewardType => "open_album";

        public override async Task AfterCollectionFlow(IControllerBase controller, LevelMapRewardModel[] rewards, CancellationToken token)
        {
            await ActivateFeature(new[] { GameFeature.SlotoCardsV2, GameFeature.SlotoCardsV2_Hard }, new[]
            {
                GameFeatureString.SlotoCardsV2.Id
            }, token);
            if (token.IsCancellationRequested)
            {
                return;
            }
            // Reading controller.ViewContext means this path needs a non-null controller, even
            // though the interface allows null.
            var parameters = new GalleryContext(controller.ViewContext, -1, -1, GalleryOpenSource.LevelMapRewards, false);
            await _commandProxy.Execute("BRITEVEX.SlotoCardsV2", "OpenGallery", parameters);
        }
    }
}
