using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Machines.EventBus;
using EventBus;
using Monosyne;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Shared.Navigation.Controller
{
    /// <summary>
    /// Launches a game through the machines' shared launch (MachineLaunch.Switch: the launch source and its additional id set
    /// over the one the game had, then "BRITEVEX.Shared:Games"/"SwitchGame"), and the controller completes.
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
            MachineLaunch.Switch(_eventBusService, model, LaunchSource, model.LaunchSource?.OriginId, LaunchSourceAdditionalId);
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
