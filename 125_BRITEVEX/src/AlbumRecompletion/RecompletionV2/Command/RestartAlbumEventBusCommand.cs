/*
 * Handles the restart-album event-bus command by forwarding its context to the inner restart
 * command. This happens only when the AlbumRecompletionV2 feature is enabled; otherwise the
 * command finishes at once and does nothing.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.AlbumRecompletion.API.Restart;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Command
{
    internal class RestartAlbumEventBusCommand :
        EventBusCommand<IRestartAlbumContext>
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IRestartAlbumCommand _internalCommand;

        public RestartAlbumEventBusCommand(ResponseWithTopic responseWithTopic, 
            IEventBusService busService,
            IFeatureProvider featureProvider, 
            IRestartAlbumCommand internalCommand) : base(responseWithTopic,
                busService)
        {
            _featureProvider = featureProvider;
            _internalCommand = internalCommand;
        }

        protected override Task ProcessCommand(IRestartAlbumContext context)
        {
            // A disabled feature yields an already completed task, so callers awaiting the command
            // see success and no restart work runs.
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.AlbumRecompletionV2) == false)
            {
                return Task.CompletedTask;
            }

            return _internalCommand.Execute(context);
        }
    }
}
