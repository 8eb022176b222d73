/*
 * Handles entry through a clan invite: it reads the user's clan statuses without refreshing them,
 * then opens a clan lobby. When the user's active clan is the invited one, the user's own lobby
 * opens on the MyClan tab with their real role; otherwise the invited clan's lobby opens with the
 * Member role and the Invite opening source. The lobby's completed result becomes the controller's
 * result, and an incomplete lobby or a stopped controller yields Unknown.
 */
using System.Threading.Tasks;
using Core;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Controller.Params;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Welcome.Command;
using SF.Common.Logging;
using SF.Common.View;
using XLog;

namespace BRITEVEX.Clans.Arena.Controller
{
    public class ArenaInviteFlowController : ArenaFlowBaseController
    {
        private static Logger Log => LogManager.Default.GetLogger(nameof(ArenaInviteFlowController));
        
        /// <summary>
        /// Provides InvitedClanId, which is compared with the active clan's id to pick the lobby.
        /// </summary>
        private readonly ArenaInviteFlowData _inputFlowData;
        /// <summary>
        /// Replaced in PrepareFlowData; after a service failure it holds the WithError model.
        /// </summary>
        private UserClanStatusesModel _userClanStatuses = UserClanStatusesModel.Empty;

        public ArenaInviteFlowController(ArenaInviteFlowData inputFlowData, IUIFactory uiFactory, IOverlayFactory overlayFactory, 
            IClansUpdateService clansService, IOpenClanLobbyPopupCommand openClanLobbyPopupCommand, 
            OpenClanWelcomePopupCommand openClanWelcomePopupCommand) : 
            base(uiFactory, overlayFactory, clansService, openClanLobbyPopupCommand, openClanWelcomePopupCommand)
        {
            _inputFlowData = inputFlowData;
        }

        protected override async Task PrepareFlowData()
        {
            // Uses GetUserClanStatuses rather than the refreshing variant, so this flow sends no
            // refresh request.
            _userClanStatuses = await GetUserClanStatuses();
        }

        protected override async Task<ClanControllerResult> StartFlow()
        {
            Log.Info(LogCategory.Feature | LogCategory.Api, "Clans: Clan Arena Invite flow started");
            
            var flowResult = await GetFlowByInvitedUserStatus();
            
            // A lobby that was closed without completing maps to Unknown, and no finish log is
            // written.
            if (!IsControllerAlive || !flowResult.IsCompleted)
            {
                return ClanControllerResult.Unknown;
            }
            
            Log.Info(LogCategory.Feature | LogCategory.Api, 
                $"Clans: Clan Arena Invite flow finished with result {flowResult.Result}");
            return flowResult.Result;
        }

        private async Task<OperationResult<ClanControllerResult>> GetFlowByInvitedUserStatus()
        {
            var activeUserClan = _userClanStatuses.GetActiveUserClan();
            // Example: if the invite names the clan the user is already active in, the ids match
            // and the user's own lobby opens with their actual role rather than as a Member.
            if (activeUserClan.ClanId == _inputFlowData.InvitedClanId)
            {
                return await OpenUserClanLobby(activeUserClan, ClanNavigationType.MyClan);
            }

            return await OpenClanLobby(_inputFlowData.InvitedClanId, ClanUserRole.Member, ClanLobbyOpeningSource.Invite);
        }
    }
}
