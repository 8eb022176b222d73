/*
 * Handles the open album recompletion event bus request. The payload is the recompletion context,
 * and it is passed to the open command only when the AlbumRecompletion feature id is enabled.
 */
using System.Threading.Tasks;
using EventBus.Extensions.Commands;
using BRITEVEX.AlbumRecompletion.Recompletion.Command;
using BRITEVEX.Segmentation.API;
using BRITEVEX.AlbumRecompletion.API;

namespace BRITEVEX.AlbumRecompletion.Bootstrap.Command
{
    internal class TryOpenAlbumRecompletionEventBusCommand : EventBusCommand<IAlbumRecompletionContext>
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IOpenAlbumRecompletionCommand _openCommand;

        public TryOpenAlbumRecompletionEventBusCommand(
            ResponseWithTopic responseWithTopic,
            EventBus.IEventBusService busService,
            IFeatureProvider featureProvider,
            IOpenAlbumRecompletionCommand openCommand) 
            : base(
                  responseWithTopic, 
                  busService)
        {
            _featureProvider = featureProvider;
            _openCommand = openCommand;
        }

        protected override Task ProcessCommand(IAlbumRecompletionContext albumRecompletionContext)
        {
            // When the feature is off, the command ends with an already completed task, so the
            // request finishes without opening anything or raising an error.
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.AlbumRecompletion))
            {
                return Task.CompletedTask;
            }

            return _openCommand.Execute(albumRecompletionContext);
        }
    }
}
