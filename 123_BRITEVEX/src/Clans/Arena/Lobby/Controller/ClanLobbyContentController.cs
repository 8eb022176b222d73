/*
 * Builds the clan lobby screen content and coordinates the child controllers that fill it.
 * CreateAndAddContent is the entry point and must run first. It creates the mascot controller,
 * loads the lobby assets and views, creates the presenters, subscribes to them, loads the lobby
 * model through the clan lobby service, and only then adds the role-specific, chests and banners
 * controllers. Later model changes from the service re-render the header values and the user list,
 * and OnAddedToStage places the mascot once the view is on screen. Clicks and child-controller
 * events go outward through the four public events, and the parent never talks to the children
 * directly.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans;
using BRITEVEX.Clans.API;
using BRITEVEX.Clans.API.Chests;
using BRITEVEX.Clans.API.Chests.Model;
using BRITEVEX.Clans.API.Interfaces;
using BRITEVEX.Clans.Arena.Banners.Controller;
using BRITEVEX.Clans.Arena.Contracts;
using BRITEVEX.Clans.API.Interfaces.UserList;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Controller.Error;
using BRITEVEX.Clans.Arena.Interfaces.Model;
using BRITEVEX.Clans.Arena.Lobby.Controller.Model;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;
using BRITEVEX.Clans.Arena.Lobby.Service;
using BRITEVEX.Clans.Arena.Lobby.View;
using BRITEVEX.Clans.Arena.Lobby.View.Interface;
using BRITEVEX.Clans.Arena.Lobby.View.Presenter;
using BRITEVEX.Clans.Arena.Lobby.View.Presenter.Interface;
using BRITEVEX.Clans.Arena.Lobby.View.UserList;
using BRITEVEX.Clans.Arena.Lobby.ViewModel;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Profile.Command;
// using BRITEVEX.ContentSystem.Tabs; (no file holds this namespace, and nothing here uses it)
using BRITEVEX.Localization;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Shared;
using XLog;

namespace BRITEVEX.Clans.Arena.Lobby.Controller
{
    public class ClanLobbyContentController : UIControllerBase
    {
        private Logger Log => LogManager.Default.GetLogger(nameof(ClanLobbyContentController));
        /// <summary>
        /// The model is read from the service on each access, so it always shows the latest
        /// refresh.
        /// </summary>
        private ClanLobbyModel ClanLobbyModel => _clanLobbyService.ClanLobbyModel;
        private string ClanId => _clanIncomingData.ClanId;
        private string CacheToken => _clanIncomingData.CacheToken;
        private ClanUserRole UserRole => _clanIncomingData.UserRole;
        private ClanLobbyOpeningSource LobbyOpeningSource => _clanIncomingData.LobbyOpeningSource;

        /// <summary>
        /// Each event starts with a no-op handler that no one outside can remove, so the Send
        /// methods can Invoke without a null check.
        /// </summary>
        public event Action<ClanControllerResult> ControllerResult = _ => { };
        public event Action ShowFadeAll = () => { };
        public event Action HideFadeAll = () => { };
        public event Action<ClanNavigationType> ChangeContent = _ => { };

        private readonly ClanLobbyIncomingData _clanIncomingData;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IClanLobbyService _clanLobbyService;
        private readonly IClanUserViewModelBuilder _userModelViewBuilder;
        private readonly IClipBoard _clipboard;
        private readonly IControllerFactory _controllerFactory;
        private readonly IPresenterFactory _presenterFactory;
        
        private ClanLobbyContent _lobbyContent;
        private IClanLobbyContentPresenter _clanLobbyContentPresenter;
        private IClanUsersListPresenter _clanUsersListPresenter;

        private ClanLobbyMascotController _mascotController;
        /// <summary>
        /// True when the last list build placed the mascot row at the top. OnAddedToStage reads it
        /// to decide whether the list must be rebuilt.
        /// </summary>
        private bool _hasMascotInScroll;

        public ClanLobbyContentController(
            ClanLobbyIncomingData clanIncomingData,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            IClanChestsParameters clanChestsParameters,
            Game game,
            IControllerFactory controllerFactory,
            IPresenterFactory presenterFactory
        ) : base(uiFactory, overlayFactory)
        {
            _clanIncomingData = clanIncomingData;
            _assetsHandler = assetsHandler;
            // The lobby service comes from the incoming data rather than from the container, so
            // the role controllers share this same instance.
            _clanLobbyService = clanIncomingData.ClanLobbyService;
            _userModelViewBuilder = clanChestsParameters.ExtendedUserModelBuilder;
            _clipboard = game.Platform.ClipBoard;
            _controllerFactory = controllerFactory;
            _presenterFactory = presenterFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        /// <summary>
        /// Expects CreateAndAddContent to have created the mascot controller first, and otherwise
        /// only warns. If the mascot turns out to be available but the list was built without its
        /// row, the list is rebuilt. The mascot holder is placed after any rebuild, so it targets
        /// the current list.
        /// </summary>
        public async Task OnAddedToStage()
        {
            if (_mascotController == null)
            {
                Log.Warn($"{nameof(_mascotController)} is null");
                return;
            }

            var showMascot = await _mascotController.IsMascotAvailable;
            if (!IsControllerAlive)
            {
                return;
            }
            
            // For example, if the first build ran before mascot preparation started,
            // _hasMascotInScroll is false. When availability then arrives as true, the list is
            // rebuilt, and it gains the mascot row if IsMascotPreparationStarted is now true.
            if (showMascot && !_hasMascotInScroll)
            {
                UpdateClanUserListView();
            }

            ShowClansMascotIfEnabled();
        }

        private void ShowClansMascotIfEnabled()
        {
            // The guard checks the content presenter, but the container id comes from the users
            // list presenter. CreateAndAddContent assigns the two one after the other.
            if (_clanLobbyContentPresenter == null)
            {
                Log.Error("Can not UpdateMascotHolder. _clanLobbyContentPresenter is null");
                return;
            }

            // The null-conditional call covers the mascot controller having been removed by
            // OnMascotCompleted.
            _mascotController?.UpdateMascotHolder(_clanUsersListPresenter.MascotContainerId);
        }

        /// <summary>
        /// The order of steps matters. The mascot controller exists before any list build can ask
        /// about it. The lobby view is attached to contentHolder before the user list is created.
        /// The presenters exist before Subscribe. The model is loaded before the child controllers,
        /// which read ClanLobbyModel and the presenter's holders. Any failure or stop along the way
        /// returns Error.
        /// </summary>
        public async Task<ExecutionResult> CreateAndAddContent(ContainerNode contentHolder)
        {
            AddMascotController();

            _lobbyContent = await CreateClanLobbyPopup();
            if (!IsControllerAlive || _lobbyContent == null)
            {
                return ExecutionResult.Error;
            }

            contentHolder.AddChild(_lobbyContent);

            var userList = await UIFactory.CreateAndInitializeAsync<ClanUserList>(StopToken);
            if (!IsControllerAlive || userList == null)
            {
                return ExecutionResult.Error;
            }

            // The users list presenter is built first because the content presenter takes it as a
            // constructor parameter.
            _clanUsersListPresenter = _presenterFactory.CreateWithParam<ClanUsersListPresenter, IClanUsersScrollView, ClanUserRole>(userList, UserRole);
            _clanLobbyContentPresenter = _presenterFactory.CreateWithParameters<ClanLobbyContentPresenter, IClanLobbyContent>(_lobbyContent, _clanUsersListPresenter, UserRole);
            _clanLobbyContentPresenter.AddClanUserList(userList);

            Subscribe();

            var result = await GetClanLobbyModel();
            if (!IsControllerAlive || result == ExecutionResult.Error)
            {
                return ExecutionResult.Error;
            }

            // The role controller is added only after the model is loaded, because the guest
            // incoming data reads ClanLobbyModel.ClanModel.
            AddUserRoleController();
            AddChestsController();
            AddBannersController();

            // The controller may have been stopped while the children were being added, so the
            // result is checked once more.
            return IsControllerAlive ? ExecutionResult.Ok : ExecutionResult.Error;
        }

        /// <summary>
        /// The service is pointed at this clan before the refresh. Removing the handler before
        /// adding it keeps a repeated call from subscribing twice. The handler is attached only
        /// when the first result is Ok.
        /// </summary>
        private async Task<ExecutionResult> GetClanLobbyModel()
        {
            _clanLobbyService.WithClanId(ClanId);
            using (OverlayFactory.Show(ViewContext))
            {
                await _clanLobbyService.RefreshClanLobbyModel();
            }

            if (!IsControllerAlive)
            {
                return ExecutionResult.Error;
            }

            var result = await HandleClanLobbyModelResult();

            if (IsControllerAlive && result == ExecutionResult.Ok)
            {
                _clanLobbyService.ClanLobbyModelChanged -= OnClanLobbyModelChanged;
                _clanLobbyService.ClanLobbyModelChanged += OnClanLobbyModelChanged;
            }
            
            return result;
        }

        /// <summary>
        /// This async void handler re-renders on every service change and ignores the returned
        /// result.
        /// </summary>
        private async void OnClanLobbyModelChanged()
        {
            await HandleClanLobbyModelResult();
        }

        /// <summary>
        /// WithError returns Error without touching the view. ClanNotFound shows the popup with the
        /// Removed code and returns Error. Any other model is rendered and returns Ok. Both cases
        /// are sentinel instances compared by equality.
        /// </summary>
        private async Task<ExecutionResult> HandleClanLobbyModelResult()
        {
            var clanLobbyModel = _clanLobbyService.ClanLobbyModel;
            
            if (clanLobbyModel == ClanLobbyModel.WithError)
            {
                return ExecutionResult.Error;
            }

            if (clanLobbyModel == ClanLobbyModel.ClanNotFound)
            {
                await ShowErrorPopup(ClanResponseResult.Removed);
                return ExecutionResult.Error;
            }

            UpdateClanLobbyView();
            return ExecutionResult.Ok;
        }

        /// <summary>
        /// A single header model instance is reused across rebuilds, and its values are updated in
        /// place.
        /// </summary>
        private readonly ClanUserListHeaderModel _headerModel = new ClanUserListHeaderModel();
        /// <summary>
        /// This starts true so that the first list update asks the presenter to centre the owner.
        /// Every build clears it afterwards.
        /// </summary>
        private bool _shouldCenteringOwnerInScroll = true;

        private void UpdateClanLobbyView()
        {
            // Member count and capacity go to both the header model, which is shown only in the
            // mascot layout, and to the users list presenter.
            _headerModel.SetMemberCapacity(ClanLobbyModel.ClanModel.MemberCount, ClanLobbyModel.ClanModel.MemberCapacity);
            _clanUsersListPresenter
                .SetMemberCapacity(ClanLobbyModel.ClanModel.MemberCount,
                    ClanLobbyModel.ClanModel.MemberCapacity);

            // With no chest data, the presenter's empty-points text is shown. Otherwise the total
            // points are formatted by ToCommaSeparatedString.
            var totalPoints = ClanLobbyModel.ClanChestsModel != ClanChestsModel.Empty
                ? ClanLobbyModel.ClanChestsModel.TotalPoints.ToCommaSeparatedString()
                : _clanUsersListPresenter.EmptyClanPointsText;
            _headerModel.SetClanChestsPoints(totalPoints);
            _clanUsersListPresenter.SetClanChestsPoints(totalPoints);

            _clanLobbyContentPresenter
                .SetClanData(ClanLobbyModel, totalPoints);

            UpdateClanUserListView();
        }

        private void UpdateClanUserListView()
        {
            // The view models merge the lobby users with the chest users, and the viewer's role is
            // passed along.
            var userList = _userModelViewBuilder.Build(
                ClanLobbyModel.ClanUserListModel.Users,
                ClanLobbyModel.ClanChestsModel.Users,
                UserRole);
            
            var listContent = new System.Collections.Generic.List<ClanContentItemModel>();

            Log.Info($"UpdateClanUserListView. IsMascotPreparationStarted = {_mascotController?.IsMascotPreparationStarted}");
            // In the mascot layout the order is: mascot row, header, users. Centering is turned
            // off before the update because the mascot sits at the top. The plain layout holds
            // users only, with no header row.
            if (_mascotController != null && _mascotController.IsMascotPreparationStarted)
            {
                _shouldCenteringOwnerInScroll = false;
                listContent.Add(new ClanMascotScrollModel());
                listContent.Add(_headerModel);
                listContent.AddRange(userList);
                _hasMascotInScroll = true;
            }
            else
            {
                _hasMascotInScroll = false;
                listContent.AddRange(userList);
            }

            // For example, the first build without a mascot passes true, and every later build
            // passes false.
            _clanUsersListPresenter.UpdateClanUserList(listContent.ToArray(), _shouldCenteringOwnerInScroll);
            _shouldCenteringOwnerInScroll = false;
        }

        /// <summary>
        /// Owner and Officer get the member controller, and every other role gets the guest
        /// controller. Each runs in its own child view context, and its final result is forwarded
        /// as this controller's result if this controller is still alive.
        /// </summary>
        private async Task AddUserRoleController()
        {
            Task<Core.OperationResult<ClanControllerResult>> creationTask;
            switch (UserRole)
            {
                case ClanUserRole.Owner:
                case ClanUserRole.Officer:
                    creationTask = _controllerFactory.CreateAndAddController<ClanMemberContentController, ClanControllerResult>(this, _controllerFactory, OverlayFactory,
                        controller =>
                        {
                            controller.WithData(GetClanMemberIncomingData());
                        }, null, ViewContext.CreateChild());
                    break;
                default:
                    creationTask = _controllerFactory.CreateAndAddController<ClanGuestContentController, ClanControllerResult>(this, _controllerFactory, OverlayFactory,
                        controller =>
                        {
                            controller.WithData(GetClanGuestIncomingData());
                        }, null, ViewContext.CreateChild());
                    break;
            }
            // For example, a guest joining a public clan completes with Joined, and that result is
            // raised through ControllerResult.
            var result = await creationTask;
            if (IsControllerAlive)
            {
                SetControllerResult(result.Result);
            }
        }

        private ClanLobbyMemberIncomingData GetClanMemberIncomingData()
        {
            return new ClanLobbyMemberIncomingData(_clanLobbyService, _clanLobbyContentPresenter, _clanUsersListPresenter, LobbyOpeningSource);
        }

        private ClanLobbyGuestIncomingData GetClanGuestIncomingData()
        {
            return new ClanLobbyGuestIncomingData(ClanLobbyModel.ClanModel, _clanLobbyContentPresenter, LobbyOpeningSource);
        }

        private void AddChestsController()
        {
            // The chests controller receives the holder and highlighting component from the
            // content presenter, and its fade and navigation events are relayed outward unchanged.
            var parameters = new ChestsClanLobbyController.Parameters(_clanLobbyContentPresenter.ChestsItemHolder, _clanLobbyService, _clanLobbyContentPresenter.HighlightingComponent, UserRole);
            var chestsController = _controllerFactory.CreateEx<ChestsClanLobbyController, ChestsClanLobbyController.Parameters>(parameters).WithContext(ViewContext).Build();
            chestsController.ShowFadeAll += () => SendShowFadeAll();
            chestsController.HideFadeAll += () => SendHideFadeAll();
            chestsController.ChangeContent += (contentType) => SendChangeContent(contentType);
            AddController(chestsController);
        }

        private void AddBannersController()
        {
            // Navigation events from the banners controller are relayed outward, and its
            // CloseAction becomes a Closed result.
            var parameters = new ClanBannersController.Parameters(_clanLobbyContentPresenter.BannersHolder, UserRole, ClanId);
            var bannersController = _controllerFactory.CreateEx<ClanBannersController, ClanBannersController.Parameters>(parameters).WithContext(ViewContext).Build();
            bannersController.ChangeContent += (contentType) => SendChangeContent(contentType);
            bannersController.CloseAction += () => OnClose();
            AddController(bannersController);
        }

        private void AddMascotController()
        {
            // The mascot controller gets the clan id, role, cache token and the clan view context
            // id from the incoming data.
            var parameters = new ClanLobbyMascotController.Parameters(ClanId, UserRole, CacheToken, _clanIncomingData.ClanViewContextId);
            _mascotController = _controllerFactory.CreateEx<ClanLobbyMascotController, ClanLobbyMascotController.Parameters>(parameters).WithContext(ViewContext).Build();
            _mascotController.MascotCompleted += OnMascotCompleted;
            AddController(_mascotController);
        }

        private void OnMascotCompleted(MascotCompletedDto dto)
        {
            // The mascot is removed only when it completed with an error and its view type is not
            // "ItemsPage". A successful completion keeps it in place.
            if (IsControllerAlive && _mascotController != null && dto.WithError && dto.ViewType != "ItemsPage")
            {
                _mascotController.MascotCompleted -= OnMascotCompleted;
                RemoveController(_mascotController);
                _mascotController = null;
                // The list is rebuilt only once it has been built, which means the presenter and
                // the model are ready. Before that, the first build leaves the mascot row out.
                if (!_shouldCenteringOwnerInScroll)
                {
                    UpdateClanUserListView();
                }
            }
        }

        private async Task<ClanLobbyContent> CreateClanLobbyPopup()
        {
            Log.Info($"CreateClanLobbyPopup. Controller state is  {State}.");
            // When the asset request fails or is stopped, null is returned and CreateAndAddContent
            // reports Error.
            var loadingResult = await _assetsHandler.RequestAndWait("clan_lobby_popup", StopToken, ViewContext, OverlayFactory);
            if (!loadingResult)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Clans Lobby popup assets weren't loaded.");
                return null;
            }

            // Creating the view is skipped if the controller stopped while the assets were
            // loading.
            return IsControllerAlive
                ? await UIFactory.CreateAndInitializeAsync<ClanLobbyContent>(StopToken)
                : null;
        }

        private void Subscribe()
        {
            // Calling Unsubscribe first keeps repeated Subscribe calls from attaching the handlers
            // twice.
            Unsubscribe();
            
            _clanLobbyContentPresenter.BackButtonClicked += OnBackButtonClicked;
            _clanLobbyContentPresenter.CopyClanTagClicked += OnCopyClanTagClicked;
            _clanLobbyContentPresenter.ShowFadeAll += SendShowFadeAll;
            _clanLobbyContentPresenter.HideFadeAll += SendHideFadeAll;
        }

        private void Unsubscribe()
        {
            if (_clanLobbyContentPresenter != null)
            {
                _clanLobbyContentPresenter.BackButtonClicked -= OnBackButtonClicked;
                _clanLobbyContentPresenter.CopyClanTagClicked -= OnCopyClanTagClicked;
                _clanLobbyContentPresenter.ShowFadeAll -= SendShowFadeAll;
                _clanLobbyContentPresenter.HideFadeAll -= SendHideFadeAll;
            }
        }

        private void OnCopyClanTagClicked()
        {
            // The value copied as the clan tag is the clan id.
            _clipboard.SetText(ClanId);
        }

        private void OnClose()
        {
            SetControllerResult(ClanControllerResult.Closed);
        }

        private void OnBackButtonClicked()
        {
            SetControllerResult(ClanControllerResult.BackToPreviousScreen);
        }

        private Task ShowErrorPopup(ClanResponseResult result)
        {
            return _controllerFactory.CreateAndAddController<ClanErrorPopupController, Unit>(this, _controllerFactory, OverlayFactory, controller =>
            {
                controller.JoinClanError = result;
            });
        }

        /// <summary>
        /// Stopping removes only the service subscription. The presenter handlers stay attached
        /// until OnDispose.
        /// </summary>
        protected override void OnStop()
        {
            if (_clanLobbyService != null)
            {
                _clanLobbyService.ClanLobbyModelChanged -= OnClanLobbyModelChanged;
            }
        }

        private void SetControllerResult(ClanControllerResult result)
        {
            ControllerResult.Invoke(result);
        }

        private void SendShowFadeAll()
        {
            ShowFadeAll.Invoke();
        }

        private void SendHideFadeAll()
        {
            HideFadeAll.Invoke();
        }

        private void SendChangeContent(ClanNavigationType contentType)
        {
            ChangeContent.Invoke(contentType);
        }

        protected override void OnDispose()
        {
            Unsubscribe();
            // This controller created the lobby view and attached it to the content holder, so it
            // disposes that view here.
            _lobbyContent.DisposeIfNotNull();
            if (_mascotController != null)
            {
                // Only the event handler is detached here. The mascot controller was registered
                // through AddController.
                _mascotController.MascotCompleted -= OnMascotCompleted;
            }
        }
    }
}
