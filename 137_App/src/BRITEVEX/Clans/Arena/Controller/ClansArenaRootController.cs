// The clans feature's root controller (BRITEVEX.Clans.Arena.Controller.ClansArenaRootController, which 123's
// ClansArenaModuleStarter builds when the clans feature starts in the signed-in session): runs, for the session, the
// clan controllers that wait on the server's pushes and the lobby's requests: the clan widget in the lobby, the chests'
// eligibility and cycle-finish popups, and the clan status notices shown in the lobby.
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Controller;
using BRITEVEX.Clans.Arena.Chests.ClanEligibility.Controller;
using BRITEVEX.Clans.Arena.Messages.Controller;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Clans.Arena.Controller
{
    public class ClansArenaRootController : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;

        public ClansArenaRootController(IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
            AddChild<ClanWidgetActivationController>();
            AddChild<ClanChestsEligibilityController>();
            AddChild<ClanChestCycleFinishController>();
            AddChild<ClanStatusMessagesInLobbyController>();
        }

        private void AddChild<TController>() where TController : ControllerBase
        {
            AddController(_controllerFactory.CreateEx<TController>().WithContext(ViewContext).Build());
        }
    }
}
