/*
 * Handles the command that sets up machine playlists for an icon binder. When the MachinePlaylists
 * feature is enabled, it registers the playlist view model to view binding on the binder and
 * publishes the create request that the root controller subscribes to. Otherwise it completes at
 * once and does neither.
 */
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions.Commands;
using SF.Common.UI.ModelView;
using BRITEVEX.MachinePlaylists.API.Model;
using BRITEVEX.MachinePlaylists.View;
using BRITEVEX.Segmentation.API;
using static EventBus.Extensions.EventBusServiceExtensions;

namespace BRITEVEX.MachinePlaylists.Command
{
    public class InitMachinePlaylistsEventBusCommand : EventBusCommand<IGameIconBinding>
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IEventBusService _eventBusService;

        public InitMachinePlaylistsEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IFeatureProvider featureProvider) : base(responseWithTopic, busService)
        {
            _eventBusService = busService;
            _featureProvider = featureProvider;
        }

        protected override Task ProcessCommand(IGameIconBinding binder)
        {
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.MachinePlaylists))
            {
                return TaskUtils.CompletedTask;
            }

            // The binding is added before the create request is published, so it is in place
            // before any playlist view models are built.
            binder.TryAddBinding<MachinePlaylistViewModel, MachinePlaylistView>();
            _eventBusService.PublishSimple("BRITEVEX.MachinePlaylists", "CreateMachinePlaylists");
            return Task.CompletedTask;
        }
    }
}
