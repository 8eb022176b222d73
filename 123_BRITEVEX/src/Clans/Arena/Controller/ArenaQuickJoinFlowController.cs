/*
 * Runs the arena quick join: after refreshing the user's clan statuses it branches on whether the
 * user is in a clan. A user in a clan gets their own lobby opened from the QuickJoinToAnotherClan
 * source, and a QuickJoined result from that lobby triggers another refresh. A user outside a clan
 * triggers the service's QuickJoin directly, with the same refresh on Success. After either join
 * the refreshed active clan is sent to analytics as a join event. The statuses field is shared by
 * both branches and rewritten by each refresh.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Analytics;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Welcome.Command;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using XLog;

namespace BRITEVEX.Clans.Arena.Controller
{
    public class ArenaQuickJoinFlowController : ArenaFlowBaseController
    {
        private static Logger Log => LogManager.Default.GetLogger(nameof(ArenaQuickJoinFlowController));
        
        /// <summary>
        /// Receives the join event built in SendAnalytics.
        /// </summary>
        private readonly SlotomaniaAnalytics _analytics;
        /// <summary>
        /// Written by PrepareFlowData and again by GetRefreshedActiveUserClan after a join.
        /// </summary>
        private UserClanStatusesModel _userClanStatuses = UserClanStatusesModel.Empty;

        public ArenaQuickJoinFlowController(UIFactory uiFactory, IOverlayFactory overlayFactory, 
            IClansUpdateService clansService, IOpenClanLobbyPopupCommand openClanLobbyPopupCommand,
            OpenClanWelcomePopupCommand openClanWelcomePopupCommand, SlotomaniaAnalytics analytics) : 
            base(uiFactory, overlayFactory, clansService, openClanLobbyPopupCommand, openClanWelcomePopupCommand)
        {
            _analytics = analytics;
        }

        protected override async Task PrepareFlowData()
        {
            _userClanStatuses = await GetRefreshedUserClanStatuses();
        }

        protected override async Task<ClanControllerResult> StartFlow()
        {
            Log.Info(LogCategory.Feature | LogCategory.Api, "Clans: Clan Arena Quick join flow started");
            ClanControllerResult flowResult;
            if (_userClanStatuses.IsInClan())
            {
                flowResult = await QuickJoinIfUserInClanFlow();
            }
            else
            {
                flowResult = await QuickJoinIfUserNotInClanFlow();
            }
            
            return flowResult;
        }

        private async Task<ClanControllerResult> QuickJoinIfUserInClanFlow()
        {
            var userClan = _userClanStatuses.GetActiveUserClan();
            var flowResult = await OpenClanLobby(userClan.ClanId, userClan.UserRole, 
                ClanLobbyOpeningSource.QuickJoinToAnotherClan, ClanNavigationType.MyClan);
            
            // A lobby that did not complete, or a controller that stopped while it was open,
            // yields Unknown and skips the refresh and analytics.
            if (!IsControllerAlive || !flowResult.IsCompleted)
            {
                return ClanControllerResult.Unknown;
            }
            
            // Only a QuickJoined result means the membership changed, so only then are the
            // statuses refreshed and the join reported.
            if (flowResult.Result == ClanControllerResult.QuickJoined)
            {
                await RefreshUserClanStatusesAndSendAnalytics();
            }
            
            Log.Info(LogCategory.Feature | LogCategory.Api, 
                $"Clans: Clan Arena Quick join flow finished with result {flowResult.Result}");
            return flowResult.Result;
        }
        
        private async Task<ClanControllerResult> QuickJoinIfUserNotInClanFlow()
        {
            ExecutionResult quickJoinResult;
            // The overlay covers only the QuickJoin call and is disposed before the result is
            // examined.
            using (OverlayFactory.Show(ViewContext))
            {
                quickJoinResult = await ClansService.QuickJoin();
            }

            if (!IsControllerAlive)
            {
                return ClanControllerResult.Unknown;
            }
            
            // Only Success leads to the refresh and join event; ServiceError and other values skip
            // them.
            if (quickJoinResult == ExecutionResult.Success)
            {
                await RefreshUserClanStatusesAndSendAnalytics();
            }

            Log.Info(LogCategory.Feature | LogCategory.Api,
                $"Clans: Clan Arena Quick join flow finished with result {quickJoinResult}");
            // ServiceError maps to NoClansForJoin, while Success and every other value map to
            // Unknown, so a successful join returns the same controller result as an unknown
            // outcome.
            return quickJoinResult == ExecutionResult.ServiceError ? ClanControllerResult.NoClansForJoin
                : ClanControllerResult.Unknown;
        }

        /// <summary>
        /// Stores the refreshed statuses in the shared field before reading the active clan, and
        /// returns the Empty clan when the controller stopped during the refresh.
        /// </summary>
        private async Task<ClanStatusModel> GetRefreshedActiveUserClan()
        {
            _userClanStatuses = await GetRefreshedUserClanStatuses();
            if (!IsControllerAlive)
            {
                return ClanStatusModel.Empty;
            }
            
            return _userClanStatuses.GetActiveUserClan();
        }
        
        private async Task RefreshUserClanStatusesAndSendAnalytics()
        {
            var activeUserClan = await GetRefreshedActiveUserClan();
            // An Empty active clan, whether from a stopped controller or from the refreshed
            // statuses, suppresses the analytics event.
            if (!IsControllerAlive || activeUserClan == ClanStatusModel.Empty)
            {
                return;
            }

            SendAnalytics(activeUserClan);
        }

        private void SendAnalytics(ClanStatusModel activeUserClan)
        {
            // Both branches report the QuickJoined action with QuickJoinToAnotherClan as the
            // source, together with the joined clan's id and the clan type name.
            var ev = ES.JoinToTheClanActionEvent(ClanJoiningAction.QuickJoined.ToString(), ClanLobbyOpeningSource.QuickJoinToAnotherClan.ToString(), 
                activeUserClan.ClanId, ClanType.Slotomania.ToString());
            _analytics.LogEvent(ev);
        }
    }
}
