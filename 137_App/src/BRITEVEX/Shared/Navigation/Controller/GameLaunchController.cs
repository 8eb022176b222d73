using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Model;
using EventBus;
using Monosyne;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Shared.Navigation.Controller
{
    /// <summary>
    /// Launches a game: the game's launch source becomes this launch (source and its additional id, over the one it had),
    /// then "BRITEVEX.Shared:Games"/"SwitchGame" asks for the game (played in no contest), and the controller completes.
    /// </summary>
    public class GameLaunchController : ControllerWithResultBase<Unit>
    {
        private readonly IEventBusService _eventBusService;

        public GameLaunchController(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        public GameIconViewModel Game { get; set; }

        public GameLaunchSource LaunchSource { get; set; }

        public string LaunchSourceAdditionalId { get; set; }

        protected override void OnStart()
        {
            var model = Game.GameModel;
            model.LaunchSource = ExtensionLaunchGameSource.Create(model.LaunchSource, 0, LaunchSource, LaunchSourceAdditionalId,
                model.LaunchSource?.OriginId);
            _eventBusService.Publish("BRITEVEX.Shared:Games", "SwitchGame", new SwitchGameEvent(model, 0));
            Complete(Unit.Nothing);
        }
    }

    /// <summary>Registers the game launch controller that 065's MFE slot launch builds (nothing else registered it).</summary>
    public class GameLaunchControllerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GameLaunchController>().ExternallyOwned();
        }
    }
}
