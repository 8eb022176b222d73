// The clans feature's root controller (BRITEVEX.Clans.Arena.Controller.ClansArenaRootController, which 123's
// ClansArenaModuleStarter builds when the clans feature starts in the signed-in session): runs, for the session, the
// clan controllers that wait on the server's pushes and the lobby's requests: the clan widget in the lobby, the chests'
// eligibility and cycle-finish popups, and the clan status notices shown in the lobby; and opens the clan wall when
// another feature asks for it ("BRITEVEX.Clans"/"OpenClanWall", e.g. the clan tournaments arena's wall button), the
// arena on the mascot's items page ("BRITEVEX.Clans"/"OpenMascotItemsPage", the mascot's XP popup's "see in clan"), and
// another clan's lobby for a preview ("BRITEVEX.Clans"/"ShowClanPreview", a clan tapped in the tournaments arena), as
// the clans search opens a found clan's.
using System;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Interfaces.Command;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Contracts;
using BRITEVEX.Clans.Arena.Lobby.Model;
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
        private readonly IOpenClanLobbyPopupCommand _openClanLobbyPopupCommand;
        private readonly IOpenMascotItemsPageCommand _openMascotItemsPageCommand;
        private IDisposable _mascotItemsSubscription;
        private IDisposable _openWallSubscription;
        private IDisposable _previewSubscription;

        public ClansArenaRootController(IControllerFactory controllerFactory, IEventBusService eventBus,
            IOpenClanWallCommand openClanWallCommand, IClanStatusMessagesService statusMessagesService,
            IOpenClanLobbyPopupCommand openClanLobbyPopupCommand, IOpenMascotItemsPageCommand openMascotItemsPageCommand)
        {
            _openMascotItemsPageCommand = openMascotItemsPageCommand;
            _openClanLobbyPopupCommand = openClanLobbyPopupCommand;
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
            _mascotItemsSubscription = _eventBus.SubscribeSimple("BRITEVEX.Clans", "OpenMascotItemsPage", () => _openMascotItemsPageCommand.Execute(this));
            _previewSubscription = _eventBus.SubscribeDeserializableData<ShowClanPreviewDto>("BRITEVEX.Clans", "ShowClanPreview",
                dto => _openClanLobbyPopupCommand.Execute(this, dto.ClanId, ClanUserRole.None, ClanLobbyOpeningSource.External));
        }

        protected override void OnStop()
        {
            _openWallSubscription?.Dispose();
            _openWallSubscription = null;
            _previewSubscription?.Dispose();
            _previewSubscription = null;
            _mascotItemsSubscription?.Dispose();
            _mascotItemsSubscription = null;
            _statusMessagesService.Deinitialize();
        }

        private void AddChild<TController>() where TController : ControllerBase
        {
            AddController(_controllerFactory.CreateEx<TController>().WithContext(ViewContext).Build());
        }
    }
}
