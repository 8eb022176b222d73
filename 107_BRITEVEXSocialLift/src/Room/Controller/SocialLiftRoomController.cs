/*
 * Opens a social lift room screen and reports what the user decided through a task. Run follows a
 * fixed sequence: it downloads up to three asset groups, builds the popup with its presenters and
 * child controllers, and shows it. It then loads the background and screen images and fills in
 * characters, machines and the tutorial, either at once or behind a loading controller when
 * launched from the arena. Most awaits are followed by an IsControllerAlive check, and failures
 * end in an oops popup and a close choice. Choices come from character state changes and presenter
 * clicks; each one is set once per completion source and then detaches the handlers.
 */
namespace BRITEVEX.SocialLift.Room.Controller
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using Autofac;
    using EventBus;
    using EventBus.Extensions;
    using Extensions;
    using JetBrains.Annotations;
    using Monosyne;
    using Monosyne.Components;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Threading;
    using Service;
    using SF.Common.Controllers.Infra;
    using SF.Common.Logging;
    using SF.Common.Network;
    using SF.Common.UI;
    using SF.Common.View;
    using AutofacExtensions.Controllers;
    using AutofacExtensions.Factories;
    using Character.Controller;
    using Character.Model;
    using Character.Repository;
    using Command;
    using InactiveState;
    using InformationScreen.Controller;
    using Loading.Controller;
    using BRITEVEX.SocialLift.Model;
    using BRITEVEX.Contracts.Session;
    using Presenters.Presenter;
    using RemoteResourcesExtensions.Assets;
    using Room.CellMap.Model;
    using Room.CellMap.Presenter;
    using Room.CellMap.View;
    using Room.Model;
    using Room.View;
    using Room.View.Contract;
    using Room.View.Presenter;
    using Room.Tutorial.Controller;
    using Room.Tutorial.Presenter;
    using Room.Progress.View;
    using Room.Progress.Presenter;
    using Room.Progress.Controller;
    using Room.SlotMachine.Controller;
    using Room.SlotMachine.View;
    using Tutorial.Service;
    using XLog;

    /// <summary>
    /// Child controllers built here are registered with AddController. The popup and the event
    /// handlers are held in fields and released in OnDispose.
    /// </summary>
    public class SocialLiftRoomController : UIControllerBase
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IThreadEnvironment _gameThreadEnvironment;
        private readonly IControllerRunner _controllerRunner;
        private readonly IWebImageLoader _webImageLoader;
        private readonly OpenOopsPopupCommand _openOopsPopupCommand;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SocialLiftRoomController));
        /// <summary>
        /// Read through the service on every access rather than cached, so it reflects whatever
        /// room model the service holds at that moment; Run treats null as a failure.
        /// </summary>
        private RoomModel RoomModel => _roomService.RoomModel;
        /// <summary>
        /// Passed only to the character asset request; the room and progress requests call
        /// RequestAndWait without a timeout argument.
        /// </summary>
        private const int CharacterLoadTimeoutSec = 60;
        private SocialLiftRoomPopup _popup;
        private SocialLiftRoomPresenter _roomPresenter;
        private ICellMapPresenter _cellMapPresenter;
        private ISocialLiftRoomService _roomService;
        private SocialLiftLaunchSource _launchSource;
        private ISocialLiftInactiveStateService _inactiveStateService;
        private ISocialLiftBigMegaWinService _bigMegaWinService;
        private ISocialLiftEmojiService _emojiService;
        private ISocialLiftOnFireService _onFireService;
        private CharactersController _charactersController;
        private SlotMachinesController _machinesController;
        private SocialLiftRoomTutorialController _tutorialController;
        /// <summary>
        /// Completes once per user decision. ReInitRoomPopup replaces it after it has completed, so
        /// a caller must call GetUserChoice again after a reload to get the pending task.
        /// </summary>
        private TaskCompletionSource<SocialLiftRoomUserChoice> _userChoiceSource;
        private SocialLiftInformationScreenController _informationScreenController;
        /// <summary>
        /// Loaded in ReInitRoomPopup and handed to the room presenter in ReinitCharactersAndRoom; a
        /// null load aborts the reload.
        /// </summary>
        private Stream _roomBackgroundImage;
        private Stream _roomScreenImage;
        private readonly ICharacterPresenterRepository _characterPresenterRepository;
        private readonly SocialLiftObservableViewContext _socialLiftObservableViewContext;
        private readonly IGameSession _gameSession;
        /// <summary>
        /// True when the own user's cell holds a slot machine; close, change-room and info clicks
        /// are ignored while it holds. It dereferences RoomModel, so callers must rule out null
        /// first, as OnCloseRoom does.
        /// </summary>
        private bool IsOwnUserPlayingMachine => RoomModel.GetUserPositionContent(_gameSession.UserId).ContentType == CellContentType.SlotMachine;

        public SocialLiftRoomController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            IPresenterFactory presenterFactory,
            IControllerFactory controllerFactory,
            IWebImageLoader webImageLoader,
            OpenOopsPopupCommand openOopsPopupCommand,
            ICharacterPresenterRepository characterPresenterRepository,
            SocialLiftObservableViewContext socialLiftObservableViewContext,
            IGameSession gameSession,
            IEventBusPublisher eventBusPublisher,
            IThreadEnvironment gameThreadEnvironment,
            SocialLiftRoomControllerParameter parameter,
            IControllerRunner controllerRunner) : base(uiFactory, overlayFactory)
        {
            _characterPresenterRepository = characterPresenterRepository;
            _assetsHandler = assetsHandler;
            _presenterFactory = presenterFactory;
            _controllerFactory = controllerFactory;
            _webImageLoader = webImageLoader;
            _openOopsPopupCommand = openOopsPopupCommand;
            _socialLiftObservableViewContext = socialLiftObservableViewContext;
            _gameSession = gameSession;
            _eventBusPublisher = eventBusPublisher;
            _gameThreadEnvironment = gameThreadEnvironment;
            _controllerRunner = controllerRunner;

            // Created up front so GetUserChoice returns a valid task even before Run starts or
            // when Run fails early.
            _userChoiceSource = new TaskCompletionSource<SocialLiftRoomUserChoice>();

            // Room-specific services come from the parameter object and are forwarded to the child
            // controllers built in CreateRoom.
            _roomService = parameter.RoomService;
            _launchSource = parameter.LaunchSource;
            _inactiveStateService = parameter.InactiveStateService;
            _bigMegaWinService = parameter.BigMegaWinService;
            _emojiService = parameter.EmojiService;
            _onFireService = parameter.OnFireService;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Awaited by the caller to learn how the room ended: playing a machine, closing, or
        /// restarting the room.
        /// </summary>
        public Task<SocialLiftRoomUserChoice> GetUserChoice() => _userChoiceSource.Task;

        protected override void OnStart()
        {
        }

        /// <summary>
        /// Because this is async void, its caller cannot await it, and results flow only through
        /// GetUserChoice.
        /// </summary>
        public async void Run()
        {
            // Done before anything else so code observing the shared context sees this room's view
            // context; OnDispose resets it.
            _socialLiftObservableViewContext.SetVieWContext(ViewContext);

            if (RoomModel == null)
            {
                await CloseRoomWithOopsPopup();
                return;
            }

            var isRoomAssetsDownloaded = await DownloadSocialRoomAssets(RoomModel);
            // A stopped controller returns silently, so no oops popup is raised for a controller
            // that is no longer alive.
            if (!IsControllerAlive)
            {
                return;
            }

            if (!isRoomAssetsDownloaded)
            {
                await CloseRoomWithOopsPopup();
                return;
            }

            // Null means a view failed to load or the controller stopped mid-build; the
            // IsControllerAlive check below tells the two apart.
            _popup = await CreateRoom();

            if (!IsControllerAlive)
            {
                return;
            }

            if (_popup == null)
            {
                await CloseRoomWithOopsPopup();
                return;
            }

            // Handlers are attached here before the popup is shown and again at the end of
            // ReInitRoomPopup. ReSubscribe removes existing ones first, so they never stack up.
            ReSubscribe();
            // Not awaited: it runs up to its first await, and Run then continues into
            // ReInitRoomPopup while the show proceeds.
            ShowHiddenRoom();

            // Arena launches take the loading-controller path with a closing animation, and any
            // other source fills the room in place. For example, LaunchSource Arena gives
            // WithClosingAnimation, so the popup stays hidden until the lift animation view is
            // shown.
            var isRoomReInited = await ReInitRoomPopup(RoomModel, _launchSource == SocialLiftLaunchSource.Arena ? Loading.SocialLiftStartLoadingEnum.WithClosingAnimation : Loading.SocialLiftStartLoadingEnum.NoClosingAnimation);
            if (!IsControllerAlive)
            {
                return;
            }

            if (!isRoomReInited)
            {
                await CloseRoomWithOopsPopup();
            }
        }

        /// <summary>
        /// Waits for the oops popup command to finish, then reports a close choice through
        /// OnCloseRoom.
        /// </summary>
        private async Task CloseRoomWithOopsPopup()
        {
            await _openOopsPopupCommand.Execute(this);
            OnCloseRoom();
        }

        /// <summary>
        /// Stops at the first failed group, in the order room, characters, progress. The disposable
        /// from OverlayFactory.Show is held for the whole sequence, and the using block releases it
        /// on every return path.
        /// </summary>
        private async Task<bool> DownloadSocialRoomAssets([NotNull] RoomModel roomModel)
        {
            using (OverlayFactory.Show(ViewContext))
            {
                if (!await DownloadSocialLiftRoomAssets())
                {
                    return false;
                }
                if (!await DownloadCharactersAssets())
                {
                    return false;
                }
                if (!await DownloadRoomProgressAssets(roomModel.ProgressType))
                {
                    return false;
                }
            }

            return true;
        }

        private async Task<bool> DownloadCharactersAssets()
        {
            Log.Info(LogCategory.Feature|LogCategory.Api, "Social lift character's assets are loading");
            var downloadCharacterTask = _assetsHandler.RequestAndWait("social_lift_characters", StopToken, CharacterLoadTimeoutSec);
            // Awaiting WhenAny on a single task waits for it to finish without rethrowing a fault
            // or cancellation, so those outcomes reach the Status check below instead of throwing.
            await Task.WhenAny(downloadCharacterTask);

            if (!IsControllerAlive)
            {
                return false;
            }

            // Fails on a fault, on a cancellation through StopToken, or when the handler returns
            // false.
            if (downloadCharacterTask.Status != TaskStatus.RanToCompletion || !downloadCharacterTask.Result)
            {
                await SwitchContext.To(_gameThreadEnvironment, false);
                Log.Error(LogCategory.Feature|LogCategory.Api, "Social lift character's assets weren't loaded");
                return false;
            }

            Log.Info(LogCategory.Feature|LogCategory.Api, "Social lift character's assets were loaded");
            return true;
        }

        private async Task<bool> DownloadSocialLiftRoomAssets()
        {
            Log.Info(LogCategory.Feature | LogCategory.Api, "Social lift room's assets are loading");
            // Same pattern as the character download, but without a timeout argument.
            var task = _assetsHandler.RequestAndWait("social_lift_room", StopToken);
            await Task.WhenAny(task);

            if (!IsControllerAlive)
            {
                return false;
            }

            if (task.Status != TaskStatus.RanToCompletion || !task.Result)
            {
                await SwitchContext.To(_gameThreadEnvironment, false);
                Log.Error(LogCategory.Feature | LogCategory.Api, "Social lift room's assets weren't loaded");
                return false;
            }

            Log.Info(LogCategory.Feature | LogCategory.Api, "Social lift room's assets were loaded");
            return true;
        }

        private async Task<bool> DownloadRoomProgressAssets(string progressType)
        {
            // Rooms without a progress type need no progress assets and count as success. The
            // check reads RoomModel.ProgressType while the group name uses the parameter; Run
            // passes the same value for both.
            if (string.IsNullOrEmpty(RoomModel.ProgressType))
            {
                return true;
            }

            Log.Info(LogCategory.Feature | LogCategory.Api, "Social room progress assets are loading");
            // For example, a progress type of abc requests the group social_room_progress_abc.
            var group = string.Format("social_room_progress_{0}", progressType); 
            var task = _assetsHandler.RequestAndWait(group, StopToken);
            await Task.WhenAny(task);

            if (!IsControllerAlive)
            {
                return false;
            }

            if (task.Status != TaskStatus.RanToCompletion || !task.Result)
            {
                await SwitchContext.To(_gameThreadEnvironment, false);
                Log.Error(LogCategory.Feature | LogCategory.Api, "Social room progress assets weren't loaded");
                return false;
            }

            Log.Info(LogCategory.Feature | LogCategory.Api, "Social room progress assets were loaded");
            return true;
        }

        /// <summary>
        /// Public so the room can be reloaded in place. It requires CreateRoom to have succeeded,
        /// because it uses the presenters and controllers built there.
        /// </summary>
        public async Task<bool> ReInitRoomPopup(RoomModel roomModel, Loading.SocialLiftStartLoadingEnum startLoadingEnum)
        {
            using (OverlayFactory.Show(ViewContext))
            {
                // The background and screen images load one after the other, each under its own
                // overlay. A null stream or a stopped controller returns false, which Run turns
                // into an oops popup.
                _roomBackgroundImage = await _webImageLoader.Load(roomModel.BgImageUrl);
            }

            if (!IsControllerAlive || _roomBackgroundImage == null || _popup == null)
            {
                return false;
            }

            using (OverlayFactory.Show(ViewContext))
            {
                _roomScreenImage = await _webImageLoader.Load(roomModel.ScreenUrl);
            }

            if (!IsControllerAlive || _roomScreenImage == null || _popup == null)
            {
                return false;
            }

            // A completed source cannot take a second result, so a fresh one is made to collect
            // the next decision after a reload. A still-pending source is kept, so existing
            // awaiters of GetUserChoice still receive its result.
            if (_userChoiceSource.Task.Status == TaskStatus.RanToCompletion)
            {
                Log.Info(LogCategory.Feature, "New _userChoiceSource");
                _userChoiceSource = new TaskCompletionSource<SocialLiftRoomUserChoice>();
            }

            // Without a closing animation the room is filled immediately, with the character
            // overlay on. Otherwise the loading controller fills it from
            // OnLiftAnimationViewShowed.
            if (startLoadingEnum == Loading.SocialLiftStartLoadingEnum.NoClosingAnimation)
            {
                ReinitCharactersAndRoom(true);
                _tutorialController.ReInit();
                _roomPresenter.StartBackgroundSound();
            }
            else
            {
                // Not awaited, so this method returns true once the loading controller has been
                // started, before its animation finishes.
                CreateLoadingController(startLoadingEnum);
            }
            ReSubscribe();
            return true;
        }

        /// <summary>
        /// A new controller is built on each info click, with a child view context tied to
        /// StopToken, and registered as a child controller.
        /// </summary>
        private void CreateInformationScreenController()
        {
            _informationScreenController = _controllerFactory.CreateEx<SocialLiftInformationScreenController>()
                .Build();

            _informationScreenController.SetViewContext(ViewContext.CreateChild(StopToken));
            AddController(_informationScreenController);
        }

        /// <summary>
        /// Pushes the loaded images and the current RoomModel into the room view, cell map,
        /// characters and machines. The withOverlay flag goes only to the characters controller: it
        /// is true on the direct path and false when called from the lift animation.
        /// </summary>
        private void ReinitCharactersAndRoom(bool withOverlay)
        {
            // Published each time the room is filled, so every reload announces it again.
            _eventBusPublisher.PublishSimple("BRITEVEX.SocialLift", "SocialRoomOpened");

            _roomPresenter.SetBackground(_roomBackgroundImage);
            _roomPresenter.SetScreen(_roomScreenImage);
            _cellMapPresenter.ReInitMap(RoomModel);
            _charactersController.ReInit(withOverlay);
            _machinesController.ReInit();
            _roomPresenter.SetFloorNumber(RoomModel.RoomNumber);
        }

        /// <summary>
        /// Returns null when any view fails to create or when the controller stops between steps;
        /// the overlay stays held across every step.
        /// </summary>
        private async Task<SocialLiftRoomPopup> CreateRoom()
        {
            using (OverlayFactory.Show(ViewContext))
            {
                var popup = await UIFactory.CreateAndInitializeAsync<SocialLiftRoomPopup>();
                if (!IsControllerAlive || popup == null)
                {
                    return null;
                }

                // Built from RoomModel.SlotsTeams and later set as the popup's sub view;
                // popup.Slots is what goes to the machines controller.
                var slotsView = await UIFactory.CreateAsync<SocialLiftSlotsView, SceneResourcePathPatternAttribute>(
                    autoNestedPositioning: true,
                    args: RoomModel.SlotsTeams);
                
                if (!IsControllerAlive || slotsView == null)
                {
                    return null;
                }

                // The progress view and its controller exist only for rooms with a progress type,
                // matching the optional progress download.
                if (!string.IsNullOrEmpty(RoomModel.ProgressType))
                {
                    var roomProgress = await UIFactory.CreateAsync<SocialRoomProgressView, SceneResourcePathPatternAttribute>(
                        autoNestedPositioning: true,
                        args: _roomService.RoomModel.ProgressType,
                        token: DisposeToken);

                    if (!IsControllerAlive || roomProgress == null)
                    {
                        return null;
                    }

                    popup.SetProgressView(roomProgress);

                    var presenter = _presenterFactory.Create<SocialRoomProgressPresenter, SocialRoomProgressView>(roomProgress);
                    AddRoomProgressController(presenter);
                }

                popup.SetSubViews(slotsView);

                // Order matters: the cell map presenter must exist before AddCharactersController,
                // which passes it into the characters parameter.
                _roomPresenter = _presenterFactory.Create<SocialLiftRoomPresenter, ISocialLiftRoomView>(popup);
                _cellMapPresenter = _presenterFactory.CreateWithParam<ICellMapPresenter, ICellMap, RoomModel>(popup, RoomModel);
                // The same presenter also serves as the change-floor tooltip presenter for the
                // machines controller.
                var tutorialPresenter = _presenterFactory.Create<ISocialLiftRoomTutorialPresenter, ISocialLiftRoomTutorialView>(popup);

                // The characters, machines and tutorial controllers are kept in fields for later
                // reinit and handler calls; the bubble and progress controllers are only
                // registered.
                AddCharactersController();
                AddMachinesController(tutorialPresenter, popup.Slots);
                AddCharacterBubbleController();
                AddRoomTutorialController(tutorialPresenter);

                return popup;
            }
        }

        private void AddRoomProgressController(SocialRoomProgressPresenter progressPresenter)
        {
            var param = new SocialRoomProgressControllerParameters(_roomService, progressPresenter);
            var controller = _controllerFactory
                .CreateEx<SocialRoomProgressController, SocialRoomProgressControllerParameters>(param)
                .WithContext(ViewContext)
                .Build();

            AddController(controller);    
        }

        [UsedImplicitly]
        private void OnCharacterStateChanged(
            string userId,
            CharacterState previousState,
            CharacterState currentState)
        {
            // Only two target states are handled; all others are ignored.
            switch (currentState)
            {
                case CharacterState.SittingBehindMachine:
                    // Reports PlayMachineGame only for the own character and only on the step from
                    // SitDownAtMachine to SittingBehindMachine, so reaching that state any other
                    // way has no effect. IsUserExistInRoom runs first, so Users is not indexed for
                    // a user who is absent.
                    if (previousState == CharacterState.SitDownAtMachine && RoomModel.IsUserExistInRoom(userId) && RoomModel.Users[userId].IsOwnCharacter)
                    {
                        Log.Info(LogCategory.Feature, "Own character sat behind machine");
                        SetUserChoiceAndUnsubscribe(SocialLiftCharacterResult.PlayMachineGame);
                    }

                    break;
                case CharacterState.PlayingMachine:
                    // Any character entering PlayingMachine spins the machine at its cell, but
                    // only if that cell holds a slot machine.
                    var content = RoomModel.GetUserPositionContent(userId);
                    if (content.ContentType == CellContentType.SlotMachine)
                    {
                        _machinesController.ShowSpinningAnimation(content.Id);
                    }

                    break;
            }
        }

        private void SetUserChoiceAndUnsubscribe(SocialLiftCharacterResult result)
        {
            // TrySetResult succeeds only for the first result per source. On success every handler
            // is detached, so later clicks or state changes cannot try again until ReSubscribe.
            if (_userChoiceSource.TrySetResult(new SocialLiftRoomUserChoice(result)))
            {
                Log.Info($"Update user choice = {result}.");
                UnSubscribe();
            }
            else
            {
                Log.Warn($"Unsuccessful set new user choice = {result}.");
                // A failed set means the source is already completed; the existing result is
                // logged when it ran to completion.
                if (_userChoiceSource.Task.Status == TaskStatus.RanToCompletion)
                {
                    Log.Info($"Result is exist = {_userChoiceSource.Task.Result.Result}.");
                }
            }
        }

        private void OnCloseRoom()
        {
            // Closing is blocked while the own user plays a machine. A null RoomModel is let
            // through first, which also covers Run failing before the room exists.
            if (RoomModel == null || !IsOwnUserPlayingMachine)
            {
                SetUserChoiceAndUnsubscribe(SocialLiftCharacterResult.CloseSocialLift);
            }
        }

        private void ReSubscribe()
        {
            // Removing first keeps each handler attached once, since subscribing the same delegate
            // twice would make it run twice per event.
            UnSubscribe();
            Subscribe();
        }

        private void Subscribe()
        {
            _charactersController.CharacterStateChanged += OnCharacterStateChanged;
            _roomPresenter.CloseClicked += OnCloseRoom;
            _roomPresenter.ChangeRoomClicked += OnChangeRoomClicked;
            _roomPresenter.InfoScreenClicked += OnInfoScreenClicked;
        }

        private void UnSubscribe()
        {
            Log.Info(LogCategory.Feature, "UnSubscribe called");

            // The null checks let this run from OnDispose or a failure path before CreateRoom has
            // built the controller and presenter.
            if (_charactersController != null)
            {
                _charactersController.CharacterStateChanged -= OnCharacterStateChanged;
            }

            if (_roomPresenter != null)
            {
                _roomPresenter.CloseClicked -= OnCloseRoom;
                _roomPresenter.ChangeRoomClicked -= OnChangeRoomClicked;
                _roomPresenter.InfoScreenClicked -= OnInfoScreenClicked;
            }
        }

        [UsedImplicitly]
        private void OnInfoScreenClicked()
        {
            // Ignored while the own user plays a machine; otherwise a new information screen
            // controller is created on each click.
            if (!IsOwnUserPlayingMachine)
            {
                CreateInformationScreenController();
            }
        }

        [UsedImplicitly]
        private void OnChangeRoomClicked()
        {
            if (!IsOwnUserPlayingMachine)
            {
                // Ends the floor-change tutorial before reporting RestartRoom, which also detaches
                // the handlers.
                _tutorialController.FinishChangingFloorTutorial();
                SetUserChoiceAndUnsubscribe(SocialLiftCharacterResult.RestartRoom);
            }
        }

        private void AddCharactersController()
        {
            // Uses _cellMapPresenter, so this must run after CreateRoom has created the cell map
            // presenter.
            var characterControllerParameter = new CharactersControllerParameter(_cellMapPresenter, _roomService, _characterPresenterRepository, _bigMegaWinService);
            _charactersController = _controllerFactory.CreateEx<CharactersController>(characterControllerParameter)
                .WithContext(ViewContext)
                .Build();

            AddController(_charactersController);
        }

        private void AddCharacterBubbleController()
        {
            var controllerParameter = new CharacterBubbleControllerParameter(_inactiveStateService, _characterPresenterRepository, _emojiService, _onFireService, _bigMegaWinService);
            var controller = _controllerFactory.CreateEx<CharacterBubbleController>(controllerParameter)
                .WithContext(ViewContext)
                .Build();

            AddController(controller);
        }

        private void AddRoomTutorialController(ISocialLiftRoomTutorialPresenter tutorialPresenter)
        {
            var controllerParameter = new SocialLiftRoomTutorialControllerParameter(_roomService, tutorialPresenter, _characterPresenterRepository);
            _tutorialController = _controllerFactory.CreateEx<SocialLiftRoomTutorialController>(controllerParameter)
                .WithContext(ViewContext)
                .Build();

            AddController(_tutorialController);
        }

        private void AddMachinesController(ISocialLiftChangeFloorTooltipPresenter changeFloorTooltipPresenter, ISocialLiftMachinesView machinesView)
        {
            var controllerParameter = new SlotMachinesControllerParameters(_roomService, changeFloorTooltipPresenter, machinesView);
            _machinesController = _controllerFactory.CreateEx<SlotMachinesController>(controllerParameter)
                .WithContext(ViewContext)
                .Build();

            AddController(_machinesController);
        }

        /// <summary>
        /// Background sound is stopped while the loading controller runs. After it finishes, the
        /// tutorial is reinitialized and the sound restarted, unless the controller stopped
        /// meanwhile. The room content itself is filled from the ViewShowed handler.
        /// </summary>
        private async Task CreateLoadingController(Loading.SocialLiftStartLoadingEnum startLoadingEnum)
        {
            var withCloseAnimation = startLoadingEnum == Loading.SocialLiftStartLoadingEnum.WithClosingAnimation;

            _roomPresenter.StopBackgroundSound();
            var parameter = new SocialLiftLoadingControllerParameter(_roomService.RoomModel.RoomNumber, withCloseAnimation, _roomService.RoomModel.LoadingImageType);
            // The callback hooks ViewShowed on the created loading controller, which is how the
            // room gets filled during the animation.
            await _controllerRunner.Run<SocialLiftLoadingController, SocialLiftLoadingControllerParameter, Unit>(
                this, parameter,
                controller => { controller.ViewShowed += OnLiftAnimationViewShowed; }, null, ViewContext);
            
            if (!IsControllerAlive)
            {
                return;
            }
            
            _tutorialController.ReInit();

            _roomPresenter.StartBackgroundSound();
        }

        /// <summary>
        /// Publishes SocialRoomClosed when there is a closing animation, fills the room without the
        /// character overlay, detaches itself so a later event cannot fill it again, and reveals
        /// the popup hidden by ShowHiddenRoom.
        /// </summary>
        private void OnLiftAnimationViewShowed(SocialLiftLoadingController sender, bool withCloseAnimation)
        {
            if (withCloseAnimation)
            {
                _eventBusPublisher.PublishSimple("BRITEVEX.SocialLift", "SocialRoomClosed");
            }
            ReinitCharactersAndRoom(false);
            sender.ViewShowed -= OnLiftAnimationViewShowed;
            _popup.Visible = true;
        }

        /// <summary>
        /// Arena launches hide the popup first, so only OnLiftAnimationViewShowed reveals it. If
        /// the view context is no longer alive, the popup is disposed here instead of shown.
        /// </summary>
        private async Task ShowHiddenRoom()
        {
            if (_launchSource == SocialLiftLaunchSource.Arena)
            {
                _popup.Visible = false;
            }

            if (!ViewContext.IsAlive)
            {
                _popup.Dispose();
                Log.Error("ViewContext can not show SocialLiftRoomPopup.");
                return;
            }

            await ViewContext.Show(_popup, DisposeToken);
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Publishes SocialRoomClosed, resets the shared view context, detaches the handlers and
        /// disposes the popup, which may still be null if CreateRoom never succeeded.
        /// </summary>
        protected override void OnDispose()
        {
            _eventBusPublisher.PublishSimple("BRITEVEX.SocialLift", "SocialRoomClosed");

            _socialLiftObservableViewContext.ResetViewContext();
            UnSubscribe();
            _popup.DisposeIfNotNull();
        }
    }
}
