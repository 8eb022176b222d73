/*
 * Provides the shared start sequence for arena clan flows: OnStart awaits the subclass's
 * PrepareFlowData, then its StartFlow, and completes the controller with the flow's result,
 * returning quietly if the controller stopped in between. Helper methods refresh or read the
 * user's clan statuses from the clans service under a loading overlay, and complete the controller
 * with Error when the service reports a failure. Other helpers pass this controller as the parent
 * to injected commands that open a clan lobby or the clan welcome popup. Subclasses fill their
 * state in PrepareFlowData because StartFlow runs only after it finishes.
 */
using System.Threading.Tasks;
using Core;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Welcome.Command;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.Clans.Arena.Controller
{
    public abstract class ArenaFlowBaseController : UIControllerWithResultBase<ClanControllerResult>
    {
        private readonly IOpenClanLobbyPopupCommand _openClanLobbyPopupCommand;
        private readonly OpenClanWelcomePopupCommand _openClanWelcomePopupCommand;

        /// <summary>
        /// Runs first in OnStart; implementations load whatever StartFlow later reads.
        /// </summary>
        protected abstract Task PrepareFlowData();
        /// <summary>
        /// Its result reaches Complete only if the controller is still alive when the task
        /// finishes.
        /// </summary>
        protected abstract Task<ClanControllerResult> StartFlow();
        protected IClansUpdateService ClansService { get; }

        protected ArenaFlowBaseController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
            IClansUpdateService clansService, IOpenClanLobbyPopupCommand openClanLobbyPopupCommand,
            OpenClanWelcomePopupCommand openClanWelcomePopupCommand) :
            base(uiFactory, overlayFactory)
        {
            _openClanLobbyPopupCommand = openClanLobbyPopupCommand;
            _openClanWelcomePopupCommand = openClanWelcomePopupCommand;
            ClansService = clansService;
        }

        protected override void OnInitialize()
        {
        }

        public override bool HasFastInitialization => true;

        /// <summary>
        /// Each await is followed by an IsControllerAlive check because the controller can be
        /// stopped while a step is pending, and a stopped controller must not be completed again.
        /// </summary>
        protected override async void OnStart()
        {
            await PrepareFlowData();

            if (!IsControllerAlive)
            {
                return;
            }

            var result = await StartFlow();
            if (!IsControllerAlive)
            {
                return;
            }

            Complete(result);
        }

        /// <summary>
        /// Refreshes before reading so the returned model reflects the latest server state; a
        /// controller that died during the refresh gets the Empty model instead of a second service
        /// call.
        /// </summary>
        protected async Task<UserClanStatusesModel> GetRefreshedUserClanStatuses()
        {
            await RefreshUserClanStatuses();
            if (!IsControllerAlive)
            {
                return UserClanStatusesModel.Empty;
            }

            return await GetUserClanStatuses();
        }

        protected async Task<ExecutionResult> RefreshUserClanStatuses()
        {
            ExecutionResult executionResult;
            // The using block disposes the overlay when the await ends or throws, so the loading
            // indicator lasts exactly as long as the service call.
            using (OverlayFactory.Show(ViewContext))
            {
                executionResult = await ClansService.RefreshUserClanStatuses();
            }
            // Only ServiceError ends the controller; every other ExecutionResult is handed back
            // for the caller to act on.
            if (IsControllerAlive && (executionResult == ExecutionResult.ServiceError))
            {
                Complete(ClanControllerResult.Error);
            }

            return executionResult;
        }

        protected async Task<UserClanStatusesModel> GetUserClanStatuses()
        {
            UserClanStatusesModel userClanStatuses;
            using (OverlayFactory.Show(ViewContext))
            {
                userClanStatuses = await ClansService.GetUserClanStatuses();
            }
                

            // The WithError model is still returned after completing with Error, so callers check
            // aliveness before relying on it.
            if (IsControllerAlive && (userClanStatuses == UserClanStatusesModel.WithError))
            {
                Complete(ClanControllerResult.Error);
            }

            return userClanStatuses;
        }

        /// <summary>
        /// Opens the lobby of the clan the user already belongs to, keeping the user's own role,
        /// with Arena as the opening source.
        /// </summary>
        protected Task<OperationResult<ClanControllerResult>> OpenUserClanLobby(ClanStatusModel activeUserClan,
            ClanNavigationType beginLobbyContent)
        {
            return OpenClanLobby(activeUserClan.ClanId, activeUserClan.UserRole,
                ClanLobbyOpeningSource.Arena, beginLobbyContent);
        }

        /// <summary>
        /// beginLobbyContent defaults to MyClan; the command receives this controller as the parent
        /// of the lobby flow.
        /// </summary>
        protected Task<OperationResult<ClanControllerResult>> OpenClanLobby(string clanId, ClanUserRole userRole, 
            ClanLobbyOpeningSource openingSource, ClanNavigationType beginLobbyContent = ClanNavigationType.MyClan)
        {
            return _openClanLobbyPopupCommand.Execute(this, clanId, userRole, openingSource, beginLobbyContent);
        }
        
        protected Task<OperationResult<ClanControllerResult>> OpenClanWelcomePopup()
        {
            return _openClanWelcomePopupCommand.Execute(this);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
