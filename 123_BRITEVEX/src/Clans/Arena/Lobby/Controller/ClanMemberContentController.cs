/*
 * Runs the clan lobby for a user who belongs to the clan. It answers leave, invite, edit and
 * kick-out clicks from the presenters supplied through WithData, and completes with a
 * ClanControllerResult when the user leaves, quick-joins another clan or the clan wall is closed
 * from the clan. WithData must run before start, because the presenters, the lobby service and the
 * clan id are all read through _incomingData. On start it wires presenter events and a child
 * status-messages controller, listens for the wall closing and logs analytics, then either runs
 * the quick-join confirmation or shows the lobby in-app messages. OnStop removes the handlers and
 * OnDispose completes with Closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Core;
using EventBus;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.Arena.ClanCreating.Controller;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Contracts;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Lobby.Command;
using BRITEVEX.Clans.Arena.Lobby.Controller.Model;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Lobby.Service;
using BRITEVEX.Clans.Arena.Lobby.View.KickOutPopup;
using BRITEVEX.Clans.Arena.Lobby.View.LeaveClanPopup;
using BRITEVEX.Clans.Arena.Lobby.View.Presenter.Interface;
using BRITEVEX.Clans.Arena.Lobby.ViewModel;
using BRITEVEX.Clans.Arena.Messages.Controller;
using BRITEVEX.Clans.Arena.Model;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;
using BRITEVEX.Clans.Arena.ViewModel;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Wall.API.Models;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using XLog;
using ExecutionResult = BRITEVEX.Clans.API.Model.ExecutionResult;
using ClanUserModel = BRITEVEX.Clans.API.Model.ClanUserModel;
using ClanEditableModel = BRITEVEX.Clans.API.Model.ClanEditableModel;
using InAppModelSettings = BRITEVEX.InApp.API.Common.InAppModelSettings;

namespace BRITEVEX.Clans.Arena.Lobby.Controller
{
    public class ClanMemberContentController : UIControllerWithResultBase<ClanControllerResult>
    {
        private readonly IClansUpdateService _clansService;
        private readonly IEventBusService _eventBus;
        private readonly DeeplinkUrlBuilder _deeplinkUrlBuilder;
        private readonly IControllerFactory _controllerFactory;
        private readonly ClanSharingInviteCommand _shareInviteCommand;
        private readonly OpenOopsPopupCommand _openOopsPopupCommand;
        private readonly KickOutClanMemberCommand _kickOutClanMemberCommand;
        private readonly IPullUserMessagesForSpecifiedTriggerCommand _pullUserMessagesForSpecifiedTriggerCommand;
        private readonly IRenvatraAnalytics _analytics;
        private readonly Monosyne.Input.IClipBoard _clipboard;

        private ClanStatusMessagesController _statusMessagesController;
        private ClanLobbyMemberIncomingData _incomingData;
        private Logger Log => LogManager.Default.GetLogger(nameof(ClanMemberContentController));

        /// <summary>
        /// These properties read _incomingData without a null check, so WithData has to be called
        /// before OnStart.
        /// </summary>
        private IClanLobbyService ClanLobbyService => _incomingData.ClanLobbyService;

        private IClanLobbyContentPresenter ClanLobbyContentPresenter => _incomingData.ClanLobbyContentPresenter;

        private IClanUsersListPresenter ClanUsersUserListPresenter => _incomingData.UserListPresenter;

        private ClanLobbyOpeningSource ClanLobbyOpeningSource => _incomingData.LobbyOpeningSource;

        private ClanLobbyModel ClanLobbyModel => ClanLobbyService.ClanLobbyModel;

        /// <summary>
        /// The id is read from the current lobby model each time, so after RefreshClanLobbyModel it
        /// follows the refreshed model.
        /// </summary>
        private string ClanId => ClanLobbyModel.ClanModel.Id;

        /// <summary>
        /// Only these results end the controller; any other result passed to UserClanStatusChanged,
        /// for example by the status-messages controller, is ignored.
        /// </summary>
        private readonly ClanControllerResult[] _forceCompleteUserStatuses =
        {
            ClanControllerResult.Left,
            ClanControllerResult.QuickJoined,
            ClanControllerResult.RequestedToFind,
            ClanControllerResult.RequestedToQuickJoin,
        };

        /// <summary>
        /// Event-bus subscriptions collected here are all disposed together in OnStop.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        
        public ClanMemberContentController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
            IClansUpdateService clansService, IEventBusService eventBus, Monosyne.Game game,
            DeeplinkUrlBuilder deeplinkUrlBuilder, IControllerFactory controllerFactory,
            ClanSharingInviteCommand shareInviteCommand, OpenOopsPopupCommand openOopsPopupCommand,
            KickOutClanMemberCommand kickOutClanMemberCommand, 
            IPullUserMessagesForSpecifiedTriggerCommand pullUserMessagesForSpecifiedTriggerCommand,
            IRenvatraAnalytics analytics)
            : base(uiFactory, overlayFactory)
        {
            _clansService = clansService;
            _eventBus = eventBus;
            _clipboard = game.Platform.ClipBoard;
            _deeplinkUrlBuilder = deeplinkUrlBuilder;
            _controllerFactory = controllerFactory;
            _shareInviteCommand = shareInviteCommand;
            _openOopsPopupCommand = openOopsPopupCommand;
            _kickOutClanMemberCommand = kickOutClanMemberCommand;
            _pullUserMessagesForSpecifiedTriggerCommand = pullUserMessagesForSpecifiedTriggerCommand;
            _analytics = analytics;
        }

        public void WithData(ClanLobbyMemberIncomingData incomingData)
        {
            _incomingData = incomingData;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// async void: presenter events and the child controller are wired before the quick-join or
        /// in-app message flow starts, so clicks work while those popups are open.
        /// </summary>
        protected override async void OnStart()
        {
            Subscribe();

            CreateAndAddClanStatusMessagesHandler();
            
            InitializeWall();
            
            SendAnalytics(MemberClanLobbyUserAction.Entered);

            // When the lobby was opened to quick-join another clan, confirmation comes first, and
            // in-app messages show only if the user declines (see ShowQuickJoinAreYouSurePopup).
            if (ClanLobbyOpeningSource == ClanLobbyOpeningSource.QuickJoinToAnotherClan)
            {
                await StartQuickJoinToAnotherClanFlow();
            }
            else
            {
                await ShowClanLobbyInAppMessages();
            }
        }
        
        private void InitializeWall()
        {
            _subscriptions.Add(_eventBus.Subscribe<WallClosedParams>("BRITEVEX.Wall", "WallClosed", OnWallClosed));
        }
        
        private void OnWallClosed(WallClosedParams closedParams)
        {
            // Closures of other walls are ignored, and only a close that came from the clan
            // completes this controller with Closed.
            if (ClanId != closedParams.WallId)
            {
                return;
            }
            
            if (closedParams.CloseSource == WallCloseSource.Clan)
            {
                Complete(ClanControllerResult.Closed);
            }
        }

        private void CreateAndAddClanStatusMessagesHandler()
        {
            // On a second start the existing child is kept and only its handler is added again,
            // because Unsubscribe removed the handler but not the child.
            if (_statusMessagesController != null)
            {
                _statusMessagesController.UserClanStatusChanged += UserClanStatusChanged;
                return;
            }

            // Built with this controller's view context and added as a child, so it runs inside
            // this lobby.
            _statusMessagesController = _controllerFactory.CreateEx<ClanStatusMessagesController>(null)
                .WithContext(ViewContext)
                .Build();
            _statusMessagesController.UserClanStatusChanged += UserClanStatusChanged;
            AddController(_statusMessagesController);
        }

        private void Subscribe()
        {
            ClanLobbyContentPresenter.LeaveClanClicked += OnLeaveClanClicked;
            ClanLobbyContentPresenter.InviteClicked += OnInviteClicked;
            ClanLobbyContentPresenter.EditClanClicked += OnEditClanClicked;
            ClanUsersUserListPresenter.KickOutMember += OnKickOutMember;
        }

        private async Task ShareInvite(string link)
        {
            var isShared = await _shareInviteCommand.ShareToOtherApplication(link, ViewContext, StopToken);

            // The oops popup appears only when sharing failed and the controller is still alive.
            if (!isShared && IsControllerAlive)
            {
                await _openOopsPopupCommand.Execute(this);
            }
        }

        private async void OnInviteClicked()
        {
            SendAnalytics(MemberClanLobbyUserAction.InviteClicked);

            var link = _deeplinkUrlBuilder.BuildJoinClanDeeplinkUrl(ClanId, ClanLobbyModel.ClanModel.Type.ToString());
            // The link is always copied first; when native sharing is not available, the presenter
            // shows the copied notification instead.
            _clipboard.SetText(link);

            if (_shareInviteCommand.CanExecute)
            {
                await ShareInvite(link);
            }
            else
            {
                ClanLobbyContentPresenter.ShowInviteCopiedNotification();
            }
        }

        private async void OnLeaveClanClicked()
        {
            var areYouSureResult = await ShowAreYouSurePopup();
            // Only an explicit Yes goes on; No, Undefined or a popup that did not complete returns
            // without a request.
            if (!IsControllerAlive || !areYouSureResult.IsCompleted || areYouSureResult.Result != YesNoPopupResult.Yes)
                return;

            Log.Info(LogCategory.Application | LogCategory.Feature, "Clans: Leave clan popup closed with result" + areYouSureResult.Result);
            ExecutionResult res;
            using (OverlayFactory.Show(ViewContext))
                res = await _clansService.LeaveClan();
            if (!IsControllerAlive)
                return;

            if (res == ExecutionResult.Failure)
            {
                await _openOopsPopupCommand.Execute(this);
            }
            else
            {
                // On success other modules get UserLeftClan with this clan id, and then the Left
                // result completes the controller.
                _eventBus.SerializeAndPublish("BRITEVEX.Clans", "UserLeftClan", new UserLeftClanDto {ClanId = ClanId});
                UserClanStatusChanged(ClanControllerResult.Left);
            }
        }

        private async Task StartQuickJoinToAnotherClanFlow()
        {
            var areYouSureResult = await ShowQuickJoinAreYouSurePopup();
            if (!IsControllerAlive || areYouSureResult != YesNoPopupResult.Yes)
                return;
            
            await QuickJoinToAnotherClan();
        }

        private async Task<YesNoPopupResult> ShowQuickJoinAreYouSurePopup()
        {
            var result = await ShowAreYouSurePopup();
            if (!IsControllerAlive || !result.IsCompleted)
                return YesNoPopupResult.Undefined;
            
            // After No the lobby stays open, so the in-app messages that start would otherwise
            // show are shown here.
            if (result.Result == YesNoPopupResult.No)
            {
                await ShowClanLobbyInAppMessages();
            }

            // Reached for No as well as Yes, so the log records both answers.
            Log.Info(LogCategory.Application | LogCategory.Feature, "Clans: Quick Join Leave clan popup closed with result" + result.Result);

            return result.Result;
        }

        private async Task QuickJoinToAnotherClan()
        {
            ExecutionResult res;
            using (OverlayFactory.Show(ViewContext))
                res = await _clansService.QuickJoin();
            if (!IsControllerAlive)
                return; 
            
            if (res == ExecutionResult.Failure)
            {
                await _openOopsPopupCommand.Execute(this);
            }
            else
            {
                // Quick join also publishes UserLeftClan with this clan's id, because the user
                // leaves this clan, and then completes with QuickJoined.
                _eventBus.SerializeAndPublish("BRITEVEX.Clans", "UserLeftClan", new UserLeftClanDto {ClanId = ClanId});
                UserClanStatusChanged(ClanControllerResult.QuickJoined);
            }
        }

        private async void OnEditClanClicked()
        {
            Log.Info(LogCategory.Application | LogCategory.Feature, "Clans: Edit clan");
            
            // Opens the clan editor as a child controller, loaded with the current clan model; the
            // lobby model is refreshed only when the editor completed.
            var editorResult = await this.CreateAndAddController<ClanCreatingController, ClanEditableModel>(
                _controllerFactory,
                OverlayFactory,
                creatingController => { creatingController.WithExistClanModel(ClanLobbyModel.ClanModel); });

            if (!IsControllerAlive || !editorResult.IsCompleted)
                return;

            using (OverlayFactory.Show(ViewContext))
                await ClanLobbyService.RefreshClanLobbyModel();
        }

        private async void OnKickOutMember(ClanUserModel clanUserModel)
        {
            // The command shows its own oops popup on failure and refreshes the lobby itself, so
            // its result is not used here.
            await _kickOutClanMemberCommand.Execute(this, ClanLobbyService, clanUserModel);
        }
        
        private async Task<OperationResult<YesNoPopupResult>> ShowAreYouSurePopup()
        {
            var leaveClanPopup = await UIFactory.CreateAndInitializeAsync<LeaveClanPopup>(StopToken);

            leaveClanPopup.SetData(ClanLobbyModel.ClanModel);

            // Shared by the leave flow and the quick-join confirmation; it uses the invisible
            // showing behavior, while the kick-out popup uses the empty one.
            var result = await this.ShowPopup(leaveClanPopup, ViewContext, SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.InvisibleShowingBehavior(),
                StopToken);

            return result;
        }
        
        private void UserClanStatusChanged(ClanControllerResult result)
        {
            if (_forceCompleteUserStatuses.Contains(result))
            {
                Complete(result);
            }
        }

        private void SendAnalytics(MemberClanLobbyUserAction action)
        {
            _analytics.LogEvent(ES.MemberClanLobbyUserActionEvent((action).ToString(), ClanId, ClanLobbyModel.ClanModel.Type.ToString()));
        }
        
        private Task ShowClanLobbyInAppMessages()
        {
            // Pulls the messages for the ClanLobby trigger and shows them inside this controller's
            // view context with the default showing behavior.
            return _pullUserMessagesForSpecifiedTriggerCommand.Execute(InAppEventType.ClanLobby, null, new InAppModelSettings
            {
                CustomViewContext = ViewContext,
                CustomShowingBehavior = SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.DefaultShowingBehavior()
            });
        }

        private void Unsubscribe()
        {
            // The null checks let OnStop run when the incoming data held no presenter.
            if (ClanLobbyContentPresenter != null)
            {
                ClanLobbyContentPresenter.LeaveClanClicked -= OnLeaveClanClicked;
                ClanLobbyContentPresenter.InviteClicked -= OnInviteClicked;
                ClanLobbyContentPresenter.EditClanClicked -= OnEditClanClicked;
            }

            if (ClanUsersUserListPresenter != null)
            {
                ClanUsersUserListPresenter.KickOutMember -= OnKickOutMember;
            }

            if (_statusMessagesController != null)
                _statusMessagesController.UserClanStatusChanged -= UserClanStatusChanged;
        }

        protected override void OnStop()
        {
            Unsubscribe();
            _subscriptions.DisposeAll();
        }

        protected override void OnDispose()
        {
            // Disposal asks for completion with Closed, so a result is still reported when nothing
            // earlier completed the controller.
            Complete(ClanControllerResult.Closed);
        }
    }
}
