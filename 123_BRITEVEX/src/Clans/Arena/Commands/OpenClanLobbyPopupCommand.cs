/*
 * Opens the clan navigation popup as a child controller and returns its result wrapped in an
 * OperationResult. The popup controller is configured through WithData with the clan id, the
 * player's role in it, where the opening came from and the tab to start on.
 */
using System.Threading.Tasks;
using Core;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Navigation.Controller;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class OpenClanLobbyPopupCommand : IOpenClanLobbyPopupCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;

        public OpenClanLobbyPopupCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        /// <summary>
        /// The starting tab defaults to MyClan when the caller does not choose one.
        /// </summary>
        public Task<OperationResult<ClanControllerResult>> Execute(ControllerBase controller, string clanId,
            ClanUserRole clanUserRole, ClanLobbyOpeningSource lobbyOpeningSource,
            ClanNavigationType beginLobbyContent = ClanNavigationType.MyClan)
        {
            return
                controller.CreateAndAddController<ClanNavigationPopupController, ClanControllerResult>(
                    _controllerFactory, _overlayFactory, c =>
                    {
                        // This configuration runs inside CreateAndAddController, so it applies to
                        // the popup controller before that method completes.
                        c.WithData(clanId, clanUserRole, lobbyOpeningSource, beginLobbyContent);
                    });
        }
    }
}
