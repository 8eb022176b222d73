/*
 * Drives the default arena entry: it refreshes and then reads the user's clan statuses, opens the
 * user's clan lobby on the tab given by the input data when the user is in a clan, and opens the
 * clan welcome popup otherwise. The completed result of whichever child flow ran is logged and
 * returned as the controller's result. An incomplete child flow or a stopped controller yields
 * Unknown.
 */
using System.Threading.Tasks;
using Core;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Analytics;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Controller.Params;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Welcome.Command;
using SF.Common.Logging;
using SF.Common.View;
using XLog;

namespace BRITEVEX.Clans.Arena.Controller
{
    public class ArenaRegularFlowController : ArenaFlowBaseController
    {
        private static Logger Log => LogManager.Default.GetLogger(nameof(ArenaRegularFlowController));
        
        /// <summary>
        /// Supplies BeginLobbyContent, the lobby tab opened for users who are in a clan.
        /// </summary>
        private readonly ArenaRegularFlowData _arenaRegularFlowData;
        private UserClanStatusesModel _userClanStatuses = UserClanStatusesModel.Empty;

        public ArenaRegularFlowController(ArenaRegularFlowData arenaRegularFlowData, IUIFactory uiFactory, IOverlayFactory overlayFactory, 
            IClansUpdateService clansService, IOpenClanLobbyPopupCommand openClanLobbyPopupCommand, 
            OpenClanWelcomePopupCommand openClanWelcomePopupCommand) : 
            base(uiFactory, overlayFactory, clansService, openClanLobbyPopupCommand, openClanWelcomePopupCommand)
        {
            _arenaRegularFlowData = arenaRegularFlowData;
        }

        protected override async Task PrepareFlowData()
        {
            // Refreshes before reading, so the membership check below uses current server data.
            _userClanStatuses = await GetRefreshedUserClanStatuses();
        }

        protected override async Task<ClanControllerResult> StartFlow()
        {
            Log.Info(LogCategory.Feature | LogCategory.Api, "Clans: Clan Arena Regular flow started");

            var flowResultWithResult = await GetFlowByUserStatus();
            
            // An incomplete child flow maps to Unknown, and no finish log is written.
            if (!IsControllerAlive || !flowResultWithResult.IsCompleted)
            {
                return ClanControllerResult.Unknown;
            }
            
            Log.Info(LogCategory.Feature | LogCategory.Api, 
                $"Clans: Clan Arena Regular flow finished with result {flowResultWithResult.Result}");
            return flowResultWithResult.Result;
        }

        private async Task<OperationResult<ClanControllerResult>> GetFlowByUserStatus()
        {
            OperationResult<ClanControllerResult> result;
            // If PrepareFlowData left the WithError model, IsInClan on that model decides which
            // branch runs.
            if (_userClanStatuses.IsInClan())
            {
                result = await OpenUserClanLobby(_userClanStatuses.GetActiveUserClan(), _arenaRegularFlowData.BeginLobbyContent);
            }
            else
            {
                result = await OpenClanWelcomePopup();
            }

            return result;
        }
    }
}
