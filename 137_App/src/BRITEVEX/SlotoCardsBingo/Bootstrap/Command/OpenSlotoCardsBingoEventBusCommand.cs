/*
 * Opens the board from an event bus request that carries a view context, with auto-close allowed.
 * The open command's task is returned as is, so the bus command stays pending for as long as that
 * board is shown.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using SF.Common.UI;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsBingo.Bingo.Command;

namespace BRITEVEX.SlotoCardsBingo.Bootstrap.Command
{
    /// <summary>
    /// "BRITEVEX.SlotoCardsBingo"/"OpenSlotoCardsBingo" (a view context): opens the board there, to close by itself
    /// once its completion is played, when the feature is on.
    /// </summary>
    public class OpenSlotoCardsBingoEventBusCommand : EventBusCommand<IViewContext>
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IOpenBingoBoardCommand _openBingoBoardCommand;

        public OpenSlotoCardsBingoEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IFeatureProvider featureProvider, IOpenBingoBoardCommand openBingoBoardCommand)
            : base(responseWithTopic, busService)
        {
            _featureProvider = featureProvider;
            _openBingoBoardCommand = openBingoBoardCommand;
        }

        protected override Task ProcessCommand(IViewContext viewContext)
        {
            // A null context or a disabled feature completes at once. Nothing is opened, and any
            // board already open stays open.
            if (viewContext == null || !_featureProvider.IsSegmentIdEnabled(GameFeature.SlotoCardsBingo))
            {
                return Task.CompletedTask;
            }

            // Returning the task instead of awaiting it still ties the bus command's end to the
            // board closing. A failure in the open command surfaces through this task.
            return _openBingoBoardCommand.Execute(viewContext, true);
        }
    }
}
