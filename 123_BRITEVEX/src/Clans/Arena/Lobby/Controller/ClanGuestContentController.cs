/*
 * Runs the join and cancel-join actions for a user looking at a clan lobby as a guest. WithData
 * must supply the clan, the lobby presenter and the opening source before the controller starts,
 * because every property reads through that data. OnStart begins joining at once when the lobby
 * was opened from an invite, then listens for the presenter's join and cancel clicks. Joining
 * checks the user's current request status, opens the user profile, calls the clan service behind
 * an overlay and then acts on the result. After every await the code checks IsControllerAlive and
 * gives up silently if the controller has stopped meanwhile.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Controller.Error;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Lobby.Controller.Model;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Lobby.View.Presenter.Interface;
using BRITEVEX.Clans.Arena.Profile.Command;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using XLog;

namespace BRITEVEX.Clans.Arena.Lobby.Controller
{
    public class ClanGuestContentController : UIControllerWithResultBase<ClanControllerResult>
    {
        /// <summary>
        /// The logger is looked up again on every access instead of being cached.
        /// </summary>
        private Logger Log => LogManager.Default.GetLogger(nameof(ClanGuestContentController));
        /// <summary>
        /// These three properties dereference _incomingData, so using them before WithData has run
        /// throws a NullReferenceException.
        /// </summary>
        private ClanModel ClanModel => _incomingData.ClanModel;
        private IClanLobbyContentPresenter ClanLobbyContentPresenter => _incomingData.ClanLobbyContentPresenter;
        private ClanLobbyOpeningSource ClanLobbyOpeningSource => _incomingData.LobbyOpeningSource;

        private readonly IControllerFactory _controllerFactory;
        private readonly IClansUpdateService _clansService;
        private readonly ISlotomaniaAnalytics _analytics;
        private readonly OpenUserProfileCommand _openUserProfileCommand;
        private readonly OpenOopsPopupCommand _openOopsPopupCommand; 

        private ClanLobbyGuestIncomingData _incomingData;

        public ClanGuestContentController(IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IControllerFactory controllerFactory,
            IClansUpdateService clansService,
            ISlotomaniaAnalytics analytics,
            OpenUserProfileCommand openUserProfileCommand,
            OpenOopsPopupCommand openOopsPopupCommand
        ) : base(uiFactory, overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _clansService = clansService;
            _analytics = analytics;
            _openUserProfileCommand = openUserProfileCommand;
            _openOopsPopupCommand = openOopsPopupCommand;
        }

        public void WithData(ClanLobbyGuestIncomingData incomingData)
        {
            _incomingData = incomingData;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // StartJoiningFlow is async void, so it runs only up to its first pending await and
            // then returns, and Subscribe still runs straight after it.
            if (ClanLobbyOpeningSource == ClanLobbyOpeningSource.Invite)
            {
                StartJoiningFlow();
            }
            Subscribe();
        }

        private void Subscribe()
        {
            ClanLobbyContentPresenter.JoinClicked += StartJoiningFlow;
            ClanLobbyContentPresenter.CancelJoiningClicked += OnCancelJoiningClicked;
        }

        /// <summary>
        /// Handles the join click and the invite auto-start. Steps: the status check, the profile
        /// command, JoinClan under an overlay, then HandleJoinResult. Each step can end the flow
        /// early, and the alive check after each await keeps it from touching a stopped controller.
        /// </summary>
        private async void StartJoiningFlow()
        {
            var isAlreadyRequested = await IsJoinAlreadyRequested();
            // This also stops when IsJoinAlreadyRequested returned true because the status fetch
            // failed and the oops popup was already shown.
            if (!IsControllerAlive || isAlreadyRequested)
            {
                return;
            }

            Log.Info(LogCategory.Application | LogCategory.Feature, "Clans: Join clan clicked");
            var profileOpeningResult = await _openUserProfileCommand.Execute(this, OpeningCondition.TrueForce);
            if (!IsControllerAlive)
            {
                return;
            }

            // Only InProgress and Unknown abort here. Every other profile result goes on to the
            // join request.
            if (profileOpeningResult == ProfileOpeningResult.InProgress || profileOpeningResult == ProfileOpeningResult.Unknown)
            {
                Log.Error(LogCategory.Application | LogCategory.Feature, "Clans: Profile Opening result is error or unknown");
                return;
            }

            JoinClanModel result;
            // The overlay lasts exactly as long as the JoinClan call, and the using block removes
            // it even if the call throws.
            using (OverlayFactory.Show(ViewContext))
            {
                result = await _clansService.JoinClan(ClanModel.Id);
            }

            if (!IsControllerAlive)
            {
                return;
            }

            await HandleJoinResult(result.Result);
        }

        /// <summary>
        /// A true result means "do not join". That covers both a request already in the Sent state
        /// and a failed status fetch, in which case the oops popup has been awaited first. It
        /// returns false when the controller died, and the caller's own alive check then stops the
        /// flow.
        /// </summary>
        private async Task<bool> IsJoinAlreadyRequested()
        {
            var clanStatuses = await _clansService.GetUserClanStatuses();
            if (!IsControllerAlive)
            {
                return false;
            }

            // WithError is a sentinel instance compared by reference or equality, not a flag on
            // the model.
            if (clanStatuses == UserClanStatusesModel.WithError)
            {
                await _openOopsPopupCommand.Execute(this);
                return true;
            }

            var joinState = clanStatuses.GetJoinClanState(ClanModel.Id);
            if(joinState == JoinClanState.Sent)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A non-Ok result shows the error popup and sends no analytics. An Ok result logs
        /// analytics and then branches on the clan type. A type that is neither Public nor Private
        /// matches no case, so nothing more happens.
        /// </summary>
        private async Task HandleJoinResult(ClanResponseResult result)
        {
            if (result != ClanResponseResult.Ok)
            {
                await ShowErrorPopup(result);
                return;
            }

            SendAnalytics(ClanModel);
            
            switch (ClanModel.Type)
            {
                case ClanType.Public:
                    // A public join finishes the controller with Joined straight away.
                    Complete(ClanControllerResult.Joined);
                    break;
                case ClanType.Private:
                    // A private join leaves the controller running, because the request only waits
                    // for approval.
                    await HandlePrivateClanJoinResult();
                    break;
            }
        }

        /// <summary>
        /// The action string is Requested for private clans and Joined for all others, sent with
        /// the opening source, clan id and clan type.
        /// </summary>
        private void SendAnalytics(ClanModel clanModel)
        {
            _analytics.LogEvent(ES.JoinToTheClanActionEvent(
                clanModel.Type == ClanType.Private
                    ? ClanJoiningAction.Requested.ToString()
                    : ClanJoiningAction.Joined.ToString(),
                ClanLobbyOpeningSource.ToString(),
                clanModel.Id,
                clanModel.Type.ToString()));
        }

        /// <summary>
        /// The error popup controller receives the failed response code so it can show the matching
        /// message.
        /// </summary>
        private Task ShowErrorPopup(ClanResponseResult result)
        {
            return _controllerFactory.CreateAndAddController<ClanErrorPopupController, Unit>(this, _controllerFactory, OverlayFactory,
                controller =>
                {
                    controller.JoinClanError = result;
                });
        }

        private async Task HandlePrivateClanJoinResult()
        {
            // The presenter shows the Sent state and the notification before the refresh. A
            // refresh failure then shows the oops popup but does not reset that state.
            ClanLobbyContentPresenter.SetClanJoinState(ClanModel.Type, JoinClanState.Sent);
            ClanLobbyContentPresenter.ShowJoinSentNotification();
            var result = await _clansService.RefreshUserClanStatuses();
            if (IsControllerAlive && result == ExecutionResult.Error)
            {
                await _openOopsPopupCommand.Execute(this);
            }
        }

        /// <summary>
        /// Cancels a pending join request. Cancel and refresh each run under their own overlay. An
        /// error in either step shows the oops popup and leaves the displayed join state as it was.
        /// Only when both succeed is the state reset to None.
        /// </summary>
        private async void OnCancelJoiningClicked()
        {
            Log.Info(LogCategory.Application | LogCategory.Feature, "Clans: Cancel join clan clicked");
            ExecutionResult result;
            using (OverlayFactory.Show(ViewContext))
            {
                result = await _clansService.CancelJoiningClan(ClanModel.Id);
            }

            if (!IsControllerAlive)
            {
                return;
            }

            if (result == ExecutionResult.Error)
            {
                await _openOopsPopupCommand.Execute(this);
                return;
            }

            ExecutionResult refreshResult;
            using (OverlayFactory.Show(ViewContext))
            {
                refreshResult = await _clansService.RefreshUserClanStatuses();
            }

            if (!IsControllerAlive)
            {
                return;
            }

            if (refreshResult == ExecutionResult.Error)
            {
                await _openOopsPopupCommand.Execute(this);
                return;
            }

            ClanLobbyContentPresenter.SetClanJoinState(ClanModel.Type, JoinClanState.None);
        }

        private void Unsubscribe()
        {
            if(ClanLobbyContentPresenter != null)
            {
                ClanLobbyContentPresenter.JoinClicked -= StartJoiningFlow;
                ClanLobbyContentPresenter.CancelJoiningClicked -= OnCancelJoiningClicked;
            }
        }

        protected override void OnStop()
        {
            // Stopping detaches the presenter handlers, so later clicks no longer start join or
            // cancel flows.
            Unsubscribe();
        }

        protected override void OnDispose()
        {
            // Disposal completes with Closed, and this is the only place in this controller that
            // sets that result.
            Complete(ClanControllerResult.Closed);
        }
    }
}
