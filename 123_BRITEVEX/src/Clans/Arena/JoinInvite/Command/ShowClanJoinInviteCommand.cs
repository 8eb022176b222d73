/*
 * Opens the clan join invite popup as a child of a given controller. Execute wraps the text flag
 * in ClanJoinInviteControllerParameters, and the controller extension creates and adds a
 * ClanJoinInviteController through the injected controller and overlay factories. The returned
 * task completes with that child controller's Unit result.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API;
using BRITEVEX.Clans.API.InviteJoin;
using BRITEVEX.Clans.Arena.JoinInvite.Controller;
using Monosyne;
using Core;
using BRITEVEX.AutofacExtensions.Controllers;

namespace BRITEVEX.Clans.Arena.JoinInvite.Command
{
    public class ShowClanJoinInviteCommand : IShowClanJoinInviteCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;

        public ShowClanJoinInviteCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        /// <summary>
        /// isProgressMapTxt reaches the popup's WithAskForText, where it decides which ask text is
        /// shown.
        /// </summary>
        public Task<OperationResult<Monosyne.Unit>> Execute(IControllerBase controller, bool isProgressMapTxt)
        {
            var parm = new ClanJoinInviteControllerParameters(isProgressMapTxt);
            return controller.CreateAndAddController<ClanJoinInviteController, ClanJoinInviteControllerParameters, Monosyne.Unit>
                (_controllerFactory, _overlayFactory, parm);
        }
    }
}
