/*
 * Asks the user to confirm removing a clan member in a popup, then asks the clans update service
 * to remove that member and refreshes the lobby model on success. Execute runs the flow and gets
 * the user's answer from ShowKickOutPopup, which builds the popup, fills it and shows it. After
 * every await the controller is checked again, so nothing goes on once it has stopped. A loading
 * overlay covers both the remove request and the refresh, and a failed request opens the oops
 * popup instead of refreshing.
 */
using System.Threading.Tasks;
using Core;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Lobby.Service;
using BRITEVEX.Clans.Arena.Lobby.View.KickOutPopup;
using BRITEVEX.CommonViews.Contracts;
using XLog;

namespace BRITEVEX.Clans.Arena.Lobby.Command
{
    public class KickOutClanMemberCommand
    {
        private readonly IClansUpdateService _clansService;
        private readonly UIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly OpenOopsPopupCommand _openOopsPopupCommand;

        private Logger Log => LogManager.Default.GetLogger(nameof(KickOutClanMemberCommand));
        
        public KickOutClanMemberCommand(IClansUpdateService clansService,
            UIFactory uiFactory, IOverlayFactory overlayFactory, OpenOopsPopupCommand openOopsPopupCommand)
        {
            _clansService = clansService;
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
            _openOopsPopupCommand = openOopsPopupCommand;
        }
        
        public async Task<ExecutionResult> Execute(ControllerBase controller,
            IClanLobbyService clanLobbyService, ClanUserModel memberModel)
        {
            var kickOutResult = await ShowKickOutPopup(controller, memberModel.Name, memberModel.AvatarUrl);

            // Declining, an Undefined answer, a popup that did not complete or a stopped
            // controller all return Success, so the caller sees no error when no request was sent.
            if (!controller.IsAlive() || !kickOutResult.IsCompleted || kickOutResult.Result == YesNoPopupResult.No || kickOutResult.Result == YesNoPopupResult.Undefined)
                return ExecutionResult.Success;

            Log.Info(LogCategory.Application | LogCategory.Feature, "Clans: Kick out popup closed with result" + kickOutResult.Result);

            ExecutionResult res;
            using (_overlayFactory.Show(controller.ViewContext))
                res = await _clansService.KickOutMember(memberModel.Id);

            // If the controller stopped while the request ran, the service result is passed back
            // without the error popup or the refresh.
            if (!controller.IsAlive())
                return res;

            if (res == ExecutionResult.Failure)
            {
                await _openOopsPopupCommand.Execute(controller);
                return ExecutionResult.Failure;
            }

            // The refresh runs only after a successful removal, so the lobby model and member list
            // drop the removed member.
            using (_overlayFactory.Show(controller.ViewContext))
                await clanLobbyService.RefreshClanLobbyModel();

            return ExecutionResult.Success;
        }

        private async Task<OperationResult<YesNoPopupResult>> ShowKickOutPopup(ControllerBase controller, string memberName,
            string avatarUrl)
        {
            var kickOutPopup = await _uiFactory.CreateAndInitializeAsync<KickOutPopup>(controller.StopToken);
            // Building the popup can finish after the controller stopped; Undefined then makes
            // Execute return before anything is shown.
            if (!controller.IsAlive())
                return new OperationResult<YesNoPopupResult>(YesNoPopupResult.Undefined);

            kickOutPopup.SetData(memberName, avatarUrl);

            var result = await controller.ShowPopup(kickOutPopup, controller.ViewContext,
                SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior(), controller.StopToken);

            return result;
        }
    }
}
