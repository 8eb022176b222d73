// The clans feature's root controller (BRITEVEX.Clans.Arena.Controller.ClansArenaRootController, which 123's
// ClansArenaModuleStarter builds when the clans feature starts in the signed-in session): runs, for the session, the
// clan controllers that wait on the server's pushes and the lobby's requests: the clan widget in the lobby, the chests'
// eligibility and cycle-finish popups, and the clan status notices shown in the lobby; and opens the clan wall when
// another feature asks for it ("BRITEVEX.Clans"/"OpenClanWall", e.g. the clan tournaments arena's wall button).
using System;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Interfaces.Command;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Controller;
using BRITEVEX.Clans.Arena.Chests.ClanEligibility.Controller;
using BRITEVEX.Clans.Arena.Messages.Controller;
using BRITEVEX.Clans.Arena.Messages.Interface;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Clans.Arena.Controller
{
    public class ClansArenaRootController : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusService _eventBus;
        private readonly IOpenClanWallCommand _openClanWallCommand;
        private readonly IClanStatusMessagesService _statusMessagesService;
        private IDisposable _openWallSubscription;

        public ClansArenaRootController(IControllerFactory controllerFactory, IEventBusService eventBus,
            IOpenClanWallCommand openClanWallCommand, IClanStatusMessagesService statusMessagesService)
        {
            _statusMessagesService = statusMessagesService;
            _controllerFactory = controllerFactory;
            _eventBus = eventBus;
            _openClanWallCommand = openClanWallCommand;
        }

        protected override void OnInitialize()
        {
            // The status notices ("clans-service.joinPrivateClan") are heard while the clans feature runs.
            _statusMessagesService.Initialize();
            AddChild<ClanWidgetActivationController>();
            AddChild<ClanChestsEligibilityController>();
            AddChild<ClanChestCycleFinishController>();
            AddChild<ClanStatusMessagesInLobbyController>();
            _openWallSubscription = _eventBus.SubscribeSimple("BRITEVEX.Clans", "OpenClanWall", () => _openClanWallCommand.Execute(this));
        }

        protected override void OnStop()
        {
            _openWallSubscription?.Dispose();
            _openWallSubscription = null;
            _statusMessagesService.Deinitialize();
        }

        private void AddChild<TController>() where TController : ControllerBase
        {
            AddController(_controllerFactory.CreateEx<TController>().WithContext(ViewContext).Build());
        }
    }
}
