/*
 * Event-bus entry point for showing received cards: the bus delivers an ICardsReceivedShowContext,
 * and ProcessCommand checks the SlotoCardsV2 feature flag. When the flag is on, it hands the
 * context to the injected IShowCardsReceivedCommand and returns that command's task.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.API.CardsReceived;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Command
{
    public class ShowCardsReceivedEventBusCommand : EventBusCommand<ICardsReceivedShowContext>
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IShowCardsReceivedCommand _openGalleryCommand;

        public ShowCardsReceivedEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IFeatureProvider featureProvider, IShowCardsReceivedCommand openGalleryCommand) : base(responseWithTopic, busService)
        {
            _featureProvider = featureProvider;
            _openGalleryCommand = openGalleryCommand;
        }

        protected override Task ProcessCommand(ICardsReceivedShowContext context)
        {
            // With the feature off, the command completes at once and nothing is shown.
            if(!_featureProvider.IsFeatureIdEnabled(GameFeatureString.SlotoCardsV2))
                return Core.Utils.TaskUtils.CompletedTask;
            
            return _openGalleryCommand.Execute(context);
        }
    }
}
