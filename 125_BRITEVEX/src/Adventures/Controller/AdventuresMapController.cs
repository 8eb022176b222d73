/*
 * Runs the adventure map screen. On start it loads lobby info and, for a fresh mission with
 * difficulties, lets the player pick one. It then waits for a popup asset bundle and builds either
 * an intro view or the map view through a view switcher, each with a fill step and an activate
 * step. Station clicks from the map processor lead to a machine launch, a paystation, jackpot or
 * arcade reward, or a chest opening; each calls the adventures service to proceed, refreshes the
 * full mission info and animates the next station. A seconds timer and a timeout child controller
 * follow the mission end time.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Core;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.Navigation;
using SF.Common.View;
using SF.Common.Logging;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.API.Model;
using BRITEVEX.Adventures.Command;
using BRITEVEX.Adventures.Controller.Popups;
using BRITEVEX.Adventures.Events;
using BRITEVEX.Adventures.Model;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.Model.ShortInfo;
using BRITEVEX.Adventures.Service;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Adventures.View;
using BRITEVEX.Adventures.View.Map;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Games.API.Command.LaunchGame;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Model;
using DynamicConfig;
using Monosyne.Ext;
using BRITEVEX.AdventuresJackpot.API.Command;
using BRITEVEX.AdventuresJackpot.API.Enum;
using Monosyne.Scene;
using BRITEVEX.EventBusExtensions.Params;
using Nito.AsyncEx;

namespace BRITEVEX.Adventures.Controller
{
    /// <summary>
    /// Screen controller with a Unit result; it implements ICancellable so the navigation stack it
    /// registers with can close it through CloseTokenSource.
    /// </summary>
    public class AdventuresMapController : UIControllerWithResultBase, ICancellable
    {
        #region Constants

        /// <summary>
        /// Length of the wait started alongside reward collection when a chest opens; the
        /// mission-complete popup appears only after both the wait and the collection have
        /// finished.
        /// </summary>
        private const int ChestOpenedTime = 3000;

        #endregion

        #region Fields

        private readonly IControllerFactory _controllerFactory;

        private readonly IAdventuresService _adventuresService;
        private readonly INavigationStack _navigationStack;
        /// <summary>
        /// Timeout for building the map background, read from dynamic config in seconds.
        /// </summary>
        private readonly TimeSpan _httpImageTimeOut;
        private readonly IGameIconViewModelBuilder _gameIconViewModelBuilder;
        private readonly IGamesProvider _games;
        private readonly AdventuresViewSwitcher.Factory _adventureViewSwitcherFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly AdventuresMapProgressService _adventuresMapProgressService;
        private readonly LaunchGameProxy _launchGameProxy;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly ICommandFactory _commandFactory;

        /// <summary>
        /// Created in OnStart from the active mission's chapter and icon asset keys; station
        /// construction, animation, scrolling, tooltips and hiding the UI all go through it.
        /// </summary>
        private AdventuresMapProcessor _mapProcessor;
        private AdventuresMapProcessor.Factory _mapProcessorFactory;
        /// <summary>
        /// Set in FillMap from the active mission; every ProceedAdventure and
        /// UpdateAdventureMapInfo call uses it, so these calls depend on FillMap having run.
        /// </summary>
        private long _activeMissionId;
        /// <summary>
        /// Set through WithOpenSource before start and reset to FromLobby on a chapter switch; it
        /// decides whether the intro may show and whether the last finished step is replayed.
        /// </summary>
        private AdventureMapOpenSource _openSource;
        private AdventuresTimeoutController _timeoutController;
        private AdventuresPowerUpMapController _powerUpMapController;
        /// <summary>
        /// Cleared when an AdventureTimeoutEvent arrives, so that collecting the final chest
        /// afterwards doesn't complete the controller by itself.
        /// </summary>
        private bool _missionCompleteLobbyExitEnabled;
        private AdventuresViewSwitcher _viewSwitcher;

        /// <summary>
        /// Mission finish time the seconds ticker counts down to.
        /// </summary>
        private DateTime _endTime;
        private GameTimer _secondsTicker;
        /// <summary>
        /// View that receives the remaining time; it is the intro or the map view, whichever was
        /// filled last, and null after unloading.
        /// </summary>
        private IAdventuresTimerView _timerView;
        /// <summary>
        /// Map state from before the return from a completed machine; it stays Empty unless the map
        /// was opened from a completed machine, and it is passed with the current state to the map
        /// processor.
        /// </summary>
        private MissionFullInfoModel _cachedFullInfo;
        /// <summary>
        /// Latest full mission state from the service; it is refreshed after each proceed or step
        /// activation and read by every click handler.
        /// </summary>
        private MissionFullInfoModel _currentFullInfo;

        /// <summary>
        /// False while ActivateMap runs its opening animations, so clicks on stations that aren't
        /// current show no tooltip during that time.
        /// </summary>
        private bool _isToolTipAllowed;
        /// <summary>
        /// Cancelling this token completes the controller through the callback registered in
        /// OnInitialize; OnStop and ICancellable.Cancel both cancel it.
        /// </summary>
        public readonly CancellationTokenSource CloseTokenSource;

        #endregion

        #region Logger

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AdventuresMapController));

        #endregion

        #region ctor

        public AdventuresMapController(IUIFactory uiFactory,
                                       IOverlayFactory overlayFactory,
                                       IGamesProvider games,
                                       IControllerFactory controllerFactory,
                                       IAdventuresService adventuresService,
                                       INavigationStack navigationStack,
                                       IDynamicConfig dynamicConfig,
                                       IGameIconViewModelBuilder gameIconViewModelBuilder,
                                       AdventuresMapProcessor.Factory mapProcessorFactory,
                                       AdventuresViewSwitcher.Factory adventureViewSwitcherFactory,
                                       IRemoteAssetsHandler assetsHandler,
                                       AdventuresMapProgressService adventuresMapProgressService,
                                       LaunchGameProxy launchGameProxy,
                                       ICommandFactory commandFactory,
                                       IEventBusPublisher eventBusPublisher) : base(uiFactory, overlayFactory)
        {
            _adventuresService = adventuresService;
            _controllerFactory = controllerFactory;
            _gameIconViewModelBuilder = gameIconViewModelBuilder;
            _navigationStack = navigationStack;
            _games = games;
            _adventureViewSwitcherFactory = adventureViewSwitcherFactory;
            _assetsHandler = assetsHandler;
            _adventuresMapProgressService = adventuresMapProgressService;
            _launchGameProxy = launchGameProxy;
            _eventBusPublisher = eventBusPublisher;
            _commandFactory = commandFactory;
            _mapProcessorFactory = mapProcessorFactory;

            // The config value is in seconds and becomes a TimeSpan for image loading.
            var secondsTimeOut = dynamicConfig.Get<int>("adventures:images_download_timeout");
            _httpImageTimeOut = TimeSpan.FromSeconds(secondsTimeOut);
            CloseTokenSource = new CancellationTokenSource();
            _isToolTipAllowed = true;
        }

        #endregion

        #region ControllerWithResultBase

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
            // The power-up child shares this view context and canvas; it gets its model in FillMap
            // and ActivateNextStep and the map view once the map is built.
            _powerUpMapController = _controllerFactory.CreateEx<AdventuresPowerUpMapController>().WithContext(ViewContext).WithCanvas(Canvas).Build();
            AddController(_powerUpMapController);

            _viewSwitcher = _adventureViewSwitcherFactory(Canvas);
            // The switcher's close button ends the controller with an empty result.
            _viewSwitcher.CloseClicked += () => Complete(Unit.Nothing);

            // Any cancellation of the close token, from OnStop or from navigation, completes the
            // controller.
            CloseTokenSource.Token.Register(() => Complete(Unit.Nothing));

            _missionCompleteLobbyExitEnabled = true;

            // The subscription lasts until OnDispose, so machine completions reported while the
            // map is open reach OnStepCompleted.
            _adventuresMapProgressService.StepCompletedEvent += OnStepCompleted;
        }

        /// <summary>
        /// Sequence: make sure lobby info exists, build the map processor, optionally run
        /// difficulty selection, wait for popup assets under an overlay, then set up the scene or
        /// complete. Each await is followed by an IsControllerAlive check, because the controller
        /// can be stopped meanwhile.
        /// </summary>
        protected override async void OnStart()
        {
            // Stays true unless the difficulty selector ran and did not return Selected.
            var startAdventure = true;

            // retrieve adventure info
            var lobbyInfo = _adventuresService.GetAdventureLobbyCachedInfo();
            // An Empty cached lobby means nothing has been fetched yet, so it is requested from
            // the server.
            if (lobbyInfo == MissionsShortInfoModel.Empty)
            {
                lobbyInfo = await _adventuresService.UpdateAdventureLobbyInfo();
            }

            if (!IsControllerAlive)
            {
                return;
            }

            var currentShortInfo = lobbyInfo.GetActiveMission();
            var mapAssetKey = AdventuresAssetKeyBuilder.GetChapterAssetKey(currentShortInfo.MissionUid, currentShortInfo.ChapterId);
            var machineIconsCustomizationKey = AdventuresAssetKeyBuilder.GetCustomMachineIconsAssetKey(currentShortInfo.MissionUid);
            _mapProcessor = _mapProcessorFactory(StopToken, mapAssetKey, machineIconsCustomizationKey);

            // Difficulty selection comes first only for a mission with difficulties that has no
            // chapters and has not been started.
            if (!currentShortInfo.HasChapters && !currentShortInfo.IsStarted && currentShortInfo.HasDifficulty)
            {
                Log.Debug(LogCategory.Feature, "1.SQ:Show select difficulty screen");
                var selectorResult = await SelectMission(currentShortInfo.PowerUpModel);
                // A cancelled selector or a NotSelected result gives false, which leads to the
                // no-adventure branch below once assets are loaded.
                startAdventure = selectorResult.IsCompleted && selectorResult.Result == AdventuresMissionSelectorControllerResult.Selected;
            }

            bool resourcesLoading;
            // The overlay blocks input while the bundle is awaited and is removed when the using
            // block ends.
            using (OverlayFactory.Show(ViewContext))
            {
                resourcesLoading = await _assetsHandler.RequestAndWait("adventures_popups_paystation", StopToken);

            }
            if (!IsControllerAlive)
            {
                return;
            }
            // Without the popup bundle no scene is built.
            if (!resourcesLoading)
            {
                Log.Debug(LogCategory.Feature, "SQ resources not loaded!");
                return;
            }

            if (startAdventure)
            {
                Log.Debug(LogCategory.Feature, "2.SQ:Setup adventure scene");
                var isSceneSetupResult = await SetupScene();
                if (!isSceneSetupResult)
                {
                    Log.Debug(LogCategory.Feature, "3.SQ:Adventure scene setup failed");
                    // A failed scene setup shows a generic error popup and then closes the map.
                    await this.CreateAndShowPopup(OverlayFactory, () => UIFactory.CreateAndInitialize<GenericErrorPopup>());
                    Complete(Unit.Nothing);
                }
            }
            else
            {
                Log.Debug(LogCategory.Feature, "4.SQ:Has no active adventure");
                Complete(Unit.Nothing);
            }
        }

        /// <summary>
        /// Runs the mission selector as a child controller with the mission's power-up info; the
        /// result shows whether it completed and which choice was made.
        /// </summary>
        private Task<OperationResult<AdventuresMissionSelectorControllerResult>> SelectMission(PowerUpModel powerUp)
        {
            return this.CreateAndAddController<AdventuresMissionSelectorController, AdventuresMissionSelectorControllerResult>(
                _controllerFactory,
                OverlayFactory,
                processingBehavior: controller => controller.WithPowerUpInfo(powerUp)
            );
        }

        /// <summary>
        /// Fires when the progress service reports a finished step. The next station is animated
        /// only when the cached current step is a machine and the reported step is that current
        /// step.
        /// </summary>
        private async void OnStepCompleted(AdventureCompletedStepModel adventureStepCompletedModel)
        {
            Log.Info("1. OnStepCompleted: Machine step completed received");
            // Reads the service's cached map info, not the controller's snapshot field.
            var _cachedFullInfo = _adventuresService.GetAdventureMapCachedInfo();
            var currentStepId = _cachedFullInfo.CurrentStep.Id;
            var currentModel = _cachedFullInfo.GetStepModelById(currentStepId);
            if (currentModel.Type != AdventuresStepType.Machine)
            {
                return;
            }
            if (_cachedFullInfo.IsCurrentStep(adventureStepCompletedModel.StepId))
            {
                Log.Info("2. OnStepCompleted: Activating next step");
                await ActivateNextStep(_cachedFullInfo.GetStepModelById(currentStepId));
            }
        }

        #endregion

        /// <summary>
        /// Opened after a machine step finished; ActivateMap then replays the move from the old
        /// current step to the new one.
        /// </summary>
        public bool IsFromCompletedMachine => _openSource == AdventureMapOpenSource.FromMachineCompleted;
        /// <summary>
        /// Any source other than the lobby skips the intro.
        /// </summary>
        public bool IsIntroNotAcceptable => _openSource != AdventureMapOpenSource.FromLobby;
        public bool IsFromLobby => _openSource == AdventureMapOpenSource.FromLobby;

        /// <summary>
        /// Starts the countdown and the timeout controller, registers with the navigation stack,
        /// then shows the intro or the map. It returns false on no active mission or on a failed
        /// view setup.
        /// </summary>
        private async Task<bool> SetupScene()
        {
            Log.Debug(LogCategory.Feature, "SQ:Adventure setup scene started");

            // Reset first so that a setup from the lobby or a chapter switch never reuses an older
            // snapshot.
            _cachedFullInfo = MissionFullInfoModel.Empty;

            var missionInfoModel = _adventuresService.GetAdventureLobbyCachedInfo().GetActiveMission();
            if (missionInfoModel == MissionShortInfoModel.Empty)
            {
                Log.Error(LogCategory.Feature, "SQ:No available misions");
                return false;
            }

            if (IsFromCompletedMachine)
            {
                // Snapshot of the map before the refresh in FillMap, used to animate the step the
                // player just finished.
                _cachedFullInfo = _adventuresService.GetAdventureMapCachedInfo();
            }

            RunAdventureTimer(missionInfoModel.FinishTime);

            InitializeTimeoutController(missionInfoModel);

            // Registered here and unregistered in OnStop, so navigation cancel reaches this
            // controller while a scene is active.
            _navigationStack.Register(this);

            bool initResult;

            // The intro appears only for chapter missions opened from the lobby; every other case
            // goes straight to the map.
            if (missionInfoModel.HasChapters && !IsIntroNotAcceptable)
            {
                initResult = await _viewSwitcher.ShowInnerView(AdventuresMapInnerViewType.Intro, FillIntro, ActivateIntro, StopToken);
                Log.Debug(LogCategory.Feature, $"SQ:Intro initialized with result {initResult}");
            }
            else
            {
                initResult = await _viewSwitcher.ShowInnerView(AdventuresMapInnerViewType.Map, FillMap, ActivateMap, StopToken);
                Log.Debug(LogCategory.Feature, $"SQ:Map initialized with result {initResult}");
            }

            return initResult;
        }

        /// <summary>
        /// Fills the map view under a locked view context and an overlay: fetch full mission info,
        /// apply dynamic text and image assets, build the background, wire view events, then let
        /// the map processor build stations. Any failure or stop returns false, which the view
        /// switcher reports back.
        /// </summary>
        private async Task<bool> FillMap(AbstractNode mapView)
        {
            if (ViewContext == null || !ViewContext.IsAlive)
            {
                return false;
            }
            // Locking keeps other context users out while the map data is fetched and applied.
            using (var lockedContext = await ViewContext.Lock())
            {
                if (!IsControllerAlive)
                {
                    return false;
                }

                using (OverlayFactory.Show(lockedContext))
                {
                    var active = _adventuresService.GetAdventureLobbyCachedInfo().GetActiveMission();
                    _activeMissionId = active.Id;
                    // Fresh full info from the server; it becomes the current state that all
                    // clicks use.
                    _currentFullInfo = await _adventuresService.UpdateAdventureMapInfo(_activeMissionId, StopToken);
                    _powerUpMapController.SetPowerUpModel(_currentFullInfo.PowerUpInfo);

                    // When the cached lobby still showed the mission as not started, lobby info is
                    // refreshed after the map request.
                    if (IsControllerAlive && !active.IsStarted)
                    {
                        await _adventuresService.UpdateAdventureLobbyInfo();
                    }

                    if (!IsControllerAlive || _currentFullInfo.IsEmpty())
                    {
                        Log.Error($"SQ:No full info for mission id={_activeMissionId}");
                        return false;
                    }

                    // The switcher passes the node created for the Map type, so it is an
                    // AdventuresMapView.
                    var view = (AdventuresMapView)mapView;

                    var assetKey = AdventuresAssetKeyBuilder.GetChapterAssetKey(active.MissionUid, active.ChapterId);
                    // Texts use the Optional strategy and images the All strategy.
                    var dynamicAssetsCustomized = await CustomizeView(view, assetKey,
                                                                      AdventuresDynamicAssetsComposer.MapAssetsTextAssetsList,
                                                                      AdventuresDynamicAssetsComposer.MapAssetsImageAssetsList,
                                                                      DynamicAssetsCustomizationStrategy.Optional,
                                                                      DynamicAssetsCustomizationStrategy.All);
                    if (!IsControllerAlive || !dynamicAssetsCustomized)
                    {
                        return false;
                    }

                    // The background is built for the holder's size; the command returns
                    // AdventuresBackgroundModel.Empty when it fails.
                    var mapBgBitmapModel = await _commandFactory.Get<BuildMapBackgroundCommand>()
                        .Execute(assetKey, view.BackgroundHolderSize, _httpImageTimeOut, StopToken);
                    if (!IsControllerAlive)
                    {
                        return false;
                    }

                    if (mapBgBitmapModel == AdventuresBackgroundModel.Empty)
                    {
                        Log.Error("SQ:Failed to load map background.");
                        return false;
                    }

                    view.SetBackground(mapBgBitmapModel.Background);
                    if (!IsControllerAlive)
                    {
                        Log.Error("SQ:Failed to load dynamic asset.");
                        return false;
                    }

                    // From here the countdown updates go to the map view.
                    _powerUpMapController.SetMapView(view);
                    _timerView = view;

                    // The info button publishes an info-screen request through
                    // OnInfoButtonClicked.
                    view.InfoButtonClicked += OnInfoButtonClicked;

                    // The processor gets the pre-machine snapshot, the fresh state and the station
                    // click handler; its result is the result of the fill.
                    return await _mapProcessor.ConstructMapView(view, _cachedFullInfo, _currentFullInfo, OnMapStationClicked);
                }
            }
        }

        /// <summary>
        /// Opening animation for a filled map: jackpot panel, background zoom, step animation, an
        /// optional replay of the finished machine step, scrolling to the current station, then
        /// restoring jackpot mini-games. Tooltips are blocked until the end; a stop midway returns
        /// false.
        /// </summary>
        private async Task<bool> ActivateMap(AbstractNode mapView)
        {
            if (IsControllerAlive)
            {
                _isToolTipAllowed = false;

                var view = (AdventuresMapView)mapView;
                // The jackpot panel is set up before any animation, so the processor may already
                // be in jackpot mode when steps animate.
                InitializeJackpotPanel(view);
                await view.ZoomOutBackground();
                if (!IsControllerAlive)
                {
                    return false;
                }

                await _mapProcessor.AnimateSteps();
                if (!IsControllerAlive)
                {
                    return false;
                }

                // After a machine finishes, the map first scrolls to the old current step and then
                // animates the move to the next one.
                if (IsFromCompletedMachine)
                {
                    await _mapProcessor.ScrollToStation(_cachedFullInfo.CurrentStep.Id);
                    if (!IsControllerAlive)
                    {
                        return false;
                    }

                    await ActivateNextStep(_currentFullInfo.GetStepModelById(_cachedFullInfo.CurrentStep.Id));
                    if (!IsControllerAlive)
                    {
                        return false;
                    }
                }

                // The final scroll targets the current step from the fresh state.
                await _mapProcessor.ScrollToStation(_currentFullInfo.CurrentStep.Id);
                if (!IsControllerAlive)
                {
                    return false;
                }

                await RestoreJackpotMiniGameIfNeeded();
                if (!IsControllerAlive)
                {
                    return false;
                }

                // Tooltips are allowed again only when the full sequence completed; an early
                // return leaves them off.
                _isToolTipAllowed = true;
            }
            return true;
        }

        /// <summary>
        /// The map UI is hidden while the restoring command runs and shown again afterwards; the
        /// adventure's priority comes from the cached map info.
        /// </summary>
        private async Task RestoreJackpotMiniGameIfNeeded()
        {
            _mapProcessor.HideUi();
            var adventurePriority = _adventuresService.GetAdventureMapCachedInfo().Priority;
            var result = await _commandFactory.Get<IAdventuresJackpotMiniGameRestoringCommand>()
                .Execute(this, adventurePriority, StopToken);
            _mapProcessor.ShowUi();

            if (result == RestoringResult.NotAllRestored)
            {
                Log.Info("Not all Jackpot mini-games were restored");
            }
        }

        /// <summary>
        /// The initialization command returns a context only when a panel was set up in the
        /// container; only then does the processor switch to jackpot mode.
        /// </summary>
        private void InitializeJackpotPanel(AdventuresMapView view)
        {
            var gameContext = _commandFactory
                .Get<IAdventuresJackpotPanelInitializationCommand>()
                .TryExecute(this, view.JackpotPanelContainer);
            if (gameContext != null)
            {
                _mapProcessor.SetJackpotMode();
            }
        }

        /// <summary>
        /// Wires the intro buttons and applies chapter-select assets. For chapter missions with a
        /// previous mission, Lets Go opens the map and a change button opens difficulty selection;
        /// otherwise Lets Go opens difficulty selection.
        /// </summary>
        private Task<bool> FillIntro(AbstractNode introView)
        {
            var view = (AdventuresIntroView)introView;
            _timerView = view;

            var longInfoModel = _adventuresService.GetAdventureLobbyCachedInfo();
            var active = longInfoModel.GetActiveMission();

            // Both conditions are needed for the change-difficulty button and for the direct Lets
            // Go path.
            var hasChapters = active.HasChapters && active.HasPreviousMission;
            if (hasChapters)
            {
                view.OnLetsGoClick += ActivateAdventureMap;
                view.OnChangeDifficultyClick += view1 => SelectDifficulty(view1, active.PowerUpModel);

                // set active mission info to previous chapter for correct to display progress on set difficult screen
                longInfoModel.ActivateMission(longInfoModel.GetMissionById(active.PrevChapterMissionId));
            }
            else
            {
                // Without a previous chapter, Lets Go must first go through difficulty selection.
                view.OnLetsGoClick += view1 => SelectDifficulty(view1, active.PowerUpModel);
            }

            view.WithChangeButton(hasChapters);

            var assetKey = AdventuresAssetKeyBuilder.GetChapterAssetKey(active.MissionUid, active.ChapterId);
            return CustomizeView(view, assetKey,
                                 AdventuresDynamicAssetsComposer.ChapterSelectTextAssetsList,
                                 AdventuresDynamicAssetsComposer.ChapterSelectImageAssetsList,
                                 DynamicAssetsCustomizationStrategy.Optional,
                                 DynamicAssetsCustomizationStrategy.All);
        }

        /// <summary>
        /// Switches from the intro to the map; buttons are deactivated first so repeated taps can't
        /// start a second switch. A failed map shows the error popup and closes.
        /// </summary>
        private async void ActivateAdventureMap(AdventuresIntroView introView)
        {
            introView.DeactivateButtons();
            var showMapResult = await _viewSwitcher.ShowInnerView(AdventuresMapInnerViewType.Map, FillMap, ActivateMap, StopToken);
            if (!IsControllerAlive)
            {
                return;
            }
            if (!showMapResult)
            {
                await this.CreateAndShowPopup(OverlayFactory, () => UIFactory.CreateAndInitialize<GenericErrorPopup>());
                Complete(Unit.Nothing);
            }
        }

        /// <summary>
        /// Activation of the intro only enables its buttons, which were disabled until the view was
        /// ready.
        /// </summary>
        private static Task<bool> ActivateIntro(AbstractNode introView)
        {
            ((AdventuresIntroView)introView).ActivateButtons();
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs the mission selector from the intro. Selected opens the map, NotSelected enables
        /// the intro buttons again, and CustomizationError shows the error popup and closes.
        /// </summary>
        private async void SelectDifficulty(AdventuresIntroView introView, PowerUpModel powerUpModel)
        {
            introView.DeactivateButtons();

            var selectionResult = await SelectMission(powerUpModel);
            // A stopped controller or a selector that didn't complete ends here.
            if (!IsControllerAlive || !selectionResult.IsCompleted)
            {
                return;
            }
            switch (selectionResult.Result)
            {
                case AdventuresMissionSelectorControllerResult.Selected:
#pragma warning disable 4014
                    ActivateAdventureMap(introView);
#pragma warning restore 4014
                    break;
                case AdventuresMissionSelectorControllerResult.NotSelected:
                    introView.ActivateButtons();
                    break;
                case AdventuresMissionSelectorControllerResult.CustomizationError:
                    await this.CreateAndShowPopup(OverlayFactory, () => UIFactory.CreateAndInitialize<GenericErrorPopup>());
                    Complete(Unit.Nothing);
                    break;
            }
        }

        #region Commands

        /// <summary>
        /// Fluent setter called before start; the open source decides intro handling and the
        /// finished-step replay.
        /// </summary>
        public AdventuresMapController WithOpenSource(AdventureMapOpenSource openSource)
        {
            _openSource = openSource;

            return this;
        }

        #endregion

        /// <summary>
        /// Builds the timeout child asynchronously with the mission finish time and the chapter
        /// asset key; it is added only if the controller is still alive once the build finishes,
        /// otherwise it is never attached.
        /// </summary>
        private async void InitializeTimeoutController(MissionShortInfoModel currentShortInfo)
        {
            var machineIconsCustomizationKey = AdventuresAssetKeyBuilder.GetChapterAssetKey(currentShortInfo.MissionUid, currentShortInfo.ChapterId);
            _timeoutController = await _controllerFactory
                                            .CreateEx<AdventuresTimeoutController>(new AdventuresTimeoutController.Parameters(currentShortInfo.FinishTime,
                                                                                                                              machineIconsCustomizationKey, true))
                                            .WithContext(ViewContext)
                                            .BuildAsync();

            if (IsControllerAlive)
            {
                AddController(_timeoutController);
            }
        }

        /// <summary>
        /// Entry point for station clicks from the map processor. Clicks are ignored when the
        /// controller is stopped or no full info is loaded; PayStation, ArcadeMachine and Jackpot
        /// share one handler.
        /// </summary>
        private async void OnMapStationClicked(StepModel step)
        {
            Log.Debug(LogCategory.Feature, $"SQ:User choose step with id={step.Id}");
            if (IsControllerAlive && !_currentFullInfo.IsEmpty())
            {
                switch (step.Type)
                {
                    case AdventuresStepType.Machine:
                        await ProcessMachineClick((MachineStepModel)step);
                        break;
                    case AdventuresStepType.PayStation:
                    case AdventuresStepType.ArcadeMachine:
                    case AdventuresStepType.Jackpot:
                        await ProcessPaystationClick(step);
                        break;
                    case AdventuresStepType.Chest:
                        await ProcessChestClick(step);
                        break;
                }
            }
        }

        /// <summary>
        /// Only the current machine station does anything. It proceeds the adventure on the server
        /// and refreshes the full info under a lock and overlay, then launches the machine once the
        /// machine asset bundle is ready.
        /// </summary>
        private async Task ProcessMachineClick(MachineStepModel machineStep)
        {
            if (_currentFullInfo.IsCurrentStep(machineStep.Id))
            {
                var proceedResult = ProceedResultModel.Empty;
                // The asset request starts before the lock, so loading runs while the server calls
                // are made; it is awaited afterwards.
                var resourceLoading = _assetsHandler.RequestAndWait("adventures_into_machine", StopToken);

                using (await ViewContext.Lock())
                {
                    using (OverlayFactory.Show(ViewContext))
                    {
                        if (IsControllerAlive)
                        {
                            _currentFullInfo = _adventuresService.GetAdventureMapCachedInfo();
                            // The step status is re-read from the cache, so a step that is no
                            // longer Current is not proceeded a second time.
                            if (_currentFullInfo.CurrentStep.Status == AdventuresStepStatus.Current)
                            {
                                proceedResult = await _adventuresService.ProceedAdventure(_activeMissionId);
                                if (proceedResult != ProceedResultModel.Failed && IsControllerAlive)
                                {
                                    _currentFullInfo = await _adventuresService.UpdateAdventureMapInfo(_activeMissionId, StopToken);
                                }
                            }
                        }
                    }
                }

                // The launch needs loaded assets, a live controller and a proceed result that is
                // not Failed; Empty, the value when no proceed was made, also passes.
                if (await resourceLoading && IsControllerAlive && proceedResult != ProceedResultModel.Failed)
                {
                    Log.Debug(LogCategory.Feature, "SQ:Machine started");
                    await StartAdventureMachine(machineStep);
                }
            }
        }

        /// <summary>
        /// Looks up the machine game by the step's machine id and launches it through the proxy
        /// with MapQuest as the launch source.
        /// </summary>
        private Task StartAdventureMachine(MachineStepModel machineStep)
        {
            var machineGameModel = _games.GamesRepository.GetById(machineStep.MachineId);
            var launchParams = new LaunchGameParams
            {
                GameIconViewModel = _gameIconViewModelBuilder.Build(machineGameModel),
                LaunchSource = GameLaunchSource.MapQuest
            };

            return _launchGameProxy.Execute("BRITEVEX.Machines:MachinesActivity", "LaunchGame", launchParams);
        }

        /// <summary>
        /// Collects a current, unopened reward station: proceed on the server, handle custom
        /// rewards, show the paystation popup if needed and animate the next step. Otherwise it
        /// shows a tooltip. It returns false only when the controller stopped or the proceed result
        /// was invalid; ProcessChestClick uses this result.
        /// </summary>
        private async Task<bool> ProcessPaystationClick(StepModel payStationStep)
        {
            var proceedResult = ProceedResultModel.Empty;

            // Opened stations and stations that are not current fall through to the tooltip
            // branch.
            if (_currentFullInfo.IsCurrentStep(payStationStep.Id) && payStationStep.State != AdventuresStepState.Opened)
            {
                proceedResult = await _adventuresService.ProceedAdventure(_activeMissionId);

                if (!IsControllerAlive || !proceedResult.IsModelValid)
                {
                    return false;
                }

                await HandleCustomRewards(payStationStep, proceedResult);

                if (!IsControllerAlive)
                {
                    return false;
                }

                // On the last step no popup or next-step animation follows; the chest flow handles
                // mission completion.
                if (!_currentFullInfo.IsLastStep(_currentFullInfo.CurrentStep.Id))
                {
                    // SicBo and free communal jackpot rewards already had their own screens in
                    // HandleCustomRewards, so the generic paystation popup is skipped for them.
                    if (!payStationStep.HasRewardClass(RewardClassSet.SicBo) && !payStationStep.HasRewardClass(RewardClassSet.CommunalJackpotFree))
                    {
                        await this.CreateAndAddController<AdventuresPaystationController, Unit>(
                            _controllerFactory,
                            OverlayFactory,
                            viewContext: ViewContext,
                            processingBehavior: c => c.WithModel(payStationStep)
                        );
                        if (!IsControllerAlive)
                        {
                            return false;
                        }
                    }

                    // Animates the move from this station to the next current one.
                    await ActivateNextStep(payStationStep);
                    if (!IsControllerAlive)
                    {
                        return false;
                    }

                }
            }
            else if (_isToolTipAllowed)
            {
                // Shown only after ActivateMap has finished its animations.
                await ShowPaystationTooltip(payStationStep);
                if (!IsControllerAlive)
                {
                    return false;
                }
            }

            // Logs the proceed validity; with no proceed made it reflects the Empty model.
            Log.Debug(LogCategory.Feature, $"SQ:Paystation collected with result {proceedResult.IsModelValid}");
            return true;
        }

        /// <summary>
        /// Checks reward classes in order and handles at most one: SlotoCards publishes an event
        /// without waiting, SicBo and CommunalJackpotFree return a task that finishes when their
        /// screen is done.
        /// </summary>
        private Task HandleCustomRewards(StepModel payStationStep, ProceedResultModel proceedResult)
        {
            if (payStationStep.HasRewardClass(RewardClassSet.SlotoCards))
            {
                _eventBusPublisher.PublishSimple("BRITEVEX.SlotoCards", "SlotoCardsChoosePackage");
            }
            else if (payStationStep.HasRewardClass(RewardClassSet.SicBo))
            {
                return ProcessSicBoClick(payStationStep, proceedResult);
            }
            else if (payStationStep.HasRewardClass(RewardClassSet.CommunalJackpotFree))
            {
                return ProcessCommunalJackpotMiniGameClick(proceedResult);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Plays the jackpot wheel mini-game when the proceed result carries a wheel context; the
        /// map UI is hidden while the command runs.
        /// </summary>
        private async Task ProcessCommunalJackpotMiniGameClick(ProceedResultModel proceedResult)
        {
            // A missing wheel result or a null context means there is nothing to play.
            var context = proceedResult.GetJackpotWheelRewardResult()?.Result;
            if (context == null)
            {
                return;
            }

            _mapProcessor.HideUi();
            var adventurePriority = _adventuresService.GetAdventureMapCachedInfo().Priority;
            await _commandFactory.Get<IAdventuresJackpotPlayMiniGameCommand>()
                .Execute(this, context, adventurePriority, LaunchSource.Map);
            _mapProcessor.ShowUi();
        }

        /// <summary>
        /// Opens SicBo with the game owner from the step's free-ticket reward and the game guid
        /// from the proceed result. The returned task finishes when the handler completes the
        /// completion source; if either value is missing it finishes at once.
        /// </summary>
        private Task ProcessSicBoClick(StepModel payStationStep, ProceedResultModel proceedResult)
        {
            var sicboGameOwner = (payStationStep.Rewards.FirstOrDefault(reward => reward.SkuId == AdventuresRewardSkuIdType.SicBoTicketFree) as SicBoRewardModel)?.GameOwner;
            var sicboGameGuid = proceedResult.GetSicBoRewardResult()?.Result;
            var openSicBoCompletionSource = new TaskCompletionSource();

            if (!string.IsNullOrEmpty(sicboGameGuid) && !string.IsNullOrEmpty(sicboGameOwner))
            {
                _eventBusPublisher.Publish("BRITEVEX.SicBoBonus",
                                           "OpenSicBoByGuid",
                                           new OpenSicBoParams(sicboGameGuid, sicboGameOwner, openSicBoCompletionSource));
                return openSicBoCompletionSource.Task;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds the reward tooltip, switches it to jackpot style for Jackpot steps or fills it
        /// with the step rewards, places it at the station position and shows it through the view
        /// switcher.
        /// </summary>
        private async Task ShowPaystationTooltip(StepModel payStationStep)
        {
            var paystationTooltip = await UIFactory.CreateAndInitializeAsync<AdventuresPayStationTooltip>(StopToken);
            if (!IsControllerAlive || paystationTooltip == null)
            {
                return;
            }

            if (payStationStep.Type == AdventuresStepType.Jackpot)
            {
                paystationTooltip.AsJackPotTooltip();
            }
            else
            { 
                paystationTooltip.WithRewards(payStationStep.Rewards);
            }

            // The processor positions the tooltip on the map at the station.
            _mapProcessor.PrepareTooltip(paystationTooltip, payStationStep.Position);

            await _viewSwitcher.ShowTooltip(paystationTooltip);
        }

        /// <summary>
        /// Opens the current chest: switch the station to Opening, collect it as a paystation
        /// alongside a fixed wait, then show mission complete. Afterwards it moves to the next
        /// chapter or closes the map. Other chests only show a chest tooltip.
        /// </summary>
        private async Task ProcessChestClick(StepModel payStationStep)
        {
            if (_currentFullInfo.IsCurrentStep(payStationStep.Id) && payStationStep.State != AdventuresStepState.Opened)
            {
                // The Opening animation must succeed before anything is collected.
                var result = await _mapProcessor.SwitchStationToState(payStationStep.Id, AdventuresStepState.Opening);
                if (IsControllerAlive && result)
                {
                    // The wait starts before collection, so the two overlap and the flow continues
                    // after whichever ends later.
                    var delayOpenedChest = GameTimer.Wait(ChestOpenedTime, Canvas.GetFramePulse());
                    var proceedResult = await ProcessPaystationClick(payStationStep);
                    await delayOpenedChest;

                    if (proceedResult && IsControllerAlive)
                    {
                        // The mission-complete popup gets the current state and the chest step.
                        await this.CreateAndAddController<AdventuresMissionCompleteController, Unit>(
                            _controllerFactory,
                            OverlayFactory,
                            viewContext: ViewContext,
                            processingBehavior: c => c.WithInfo(_currentFullInfo, payStationStep)
                        );
                        Log.Debug(LogCategory.Feature, "SQ:Chest collected");
                        // Drops the service's full info, since this mission is finished.
                        _adventuresService.ResetFullInfo();

                        // When an AdventureTimeoutEvent has arrived, the controller stays open
                        // after mission complete instead of closing.
                        if (_currentFullInfo.HasNextChapter && IsControllerAlive)
                        {
                            await SwitchToNextChapter();
                        }
                        else if (_missionCompleteLobbyExitEnabled)
                        {
                            Complete(Unit.Nothing);
                        }
                    }
                }
            }
            else if (_isToolTipAllowed)
            {
                var chestTooltip = await UIFactory.CreateAndInitializeAsync<AdventuresPayStationTooltip>(StopToken);
                if (IsControllerAlive && chestTooltip != null)
                {
                    _mapProcessor.PrepareTooltip(chestTooltip.AsChestTooltip().WithRewards(payStationStep.Rewards), payStationStep.Position);
                    await _viewSwitcher.ShowTooltip(chestTooltip);
                }
            }
        }

        /// <summary>
        /// Refreshes the lobby, asks for a difficulty when the new active mission has no chapters,
        /// then rebuilds the scene as if opened from the lobby. A cancelled or non-Selected choice
        /// closes the map.
        /// </summary>
        private async Task SwitchToNextChapter()
        {
            var longInfo = await _adventuresService.UpdateAdventureLobbyInfo();
            if (!IsControllerAlive)
            {
                return;
            }
            // A following mission without chapters starts with difficulty selection.
            if (!longInfo.GetActiveMission().HasChapters)
            {
                var selectionResult = await SelectMission(longInfo.GetActiveMission().PowerUpModel);
                if (!IsControllerAlive)
                {
                    return;
                }
                if (selectionResult.IsCompleted && selectionResult.Result == AdventuresMissionSelectorControllerResult.CustomizationError)
                {
                    await this.CreateAndShowPopup(OverlayFactory, () => UIFactory.CreateAndInitialize<GenericErrorPopup>());
                    Complete(Unit.Nothing);
                }
                if (selectionResult.IsCancelled || selectionResult.Result != AdventuresMissionSelectorControllerResult.Selected)
                {
                    Complete(Unit.Nothing);
                    return;
                }
            }
            // Stops the old countdown and removes the old timeout controller before SetupScene
            // starts new ones.
            UnloadScene();
            // With FromLobby, SetupScene takes no snapshot and may show the intro.
            _openSource = AdventureMapOpenSource.FromLobby;
            var isSceneSetupResult = await SetupScene();
            if (!isSceneSetupResult)
            {
                Complete(Unit.Nothing);
            }
        }

        /// <summary>
        /// Switches the given station to Opening, refreshes the full info, passes the new power-up
        /// model on and animates from that station's position to the new current step. Each stage
        /// needs the previous one to succeed and the controller to be alive.
        /// </summary>
        private async Task ActivateNextStep(StepModel currentStep)
        {
            if (IsControllerAlive)
            {
                long activeStationId = currentStep.Id;
                var isSuccessful = await _mapProcessor.SwitchStationToState(activeStationId, AdventuresStepState.Opening);
                if (IsControllerAlive && isSuccessful)
                {
                    _currentFullInfo = await _adventuresService.UpdateAdventureMapInfo(_activeMissionId, StopToken);

                    if (IsControllerAlive && !_currentFullInfo.IsEmpty())
                    {
                        _powerUpMapController.SetPowerUpModel(_currentFullInfo.PowerUpInfo);
                        await _mapProcessor.AnimateStationActivation(currentStep.Position, _currentFullInfo.CurrentStep.Id);
                    }
                }
            }
        }

        #region Timer handling

        /// <summary>
        /// Stores the finish time and starts a one-second repeating timer on the canvas frame
        /// pulse.
        /// </summary>
        private void RunAdventureTimer(DateTime finishTime)
        {
            _endTime = finishTime;
            _secondsTicker = new GameTimer(0, (float)OneSecond.TotalMilliseconds, Canvas.GetFramePulse());
            _secondsTicker.Elapsed += UpdateSecondsTicker;
            // The first update runs at once, so the view shows the time before a second has
            // passed.
            UpdateSecondsTicker();
        }

        private void UpdateSecondsTicker()
        {
            // Remaining time is measured against UtcNow, so the finish time has to be in UTC.
            // Example: finish 12:00:00, now 11:59:59.4 gives 0.6 s, the view shows it and the
            // ticker stops.
            var timeRemain = _endTime - DateTime.UtcNow;
            // No view is set before a fill or after unloading; the update is then skipped but the
            // time check still runs.
            _timerView?.UpdateTimer(timeRemain);

            if (timeRemain.TotalSeconds < 1)
            {
                _secondsTicker.Stop();
            }
        }

        private static readonly TimeSpan OneSecond = TimeSpan.FromSeconds(1);

        #endregion

        #region EventHandling

        /// <summary>
        /// AdventureTimeoutGoToLobbyEvent closes the map, AdventureTimeoutEvent keeps the map open
        /// after mission complete; both are consumed, and other events go to the base class.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (e is AdventureTimeoutGoToLobbyEvent)
            {
                Complete(Unit.Nothing);
                return true;
            }

            if (e is AdventureTimeoutEvent)
            {
                _missionCompleteLobbyExitEnabled = false;
                return true;
            }
            return base.HandleEvent(e);
        }
        #endregion

        #region OnStop

        /// <summary>
        /// Unloads the scene, cancels the close token so waiting work sees the stop, and leaves the
        /// navigation stack.
        /// </summary>
        protected override void OnStop()
        {
            UnloadScene();
            CloseTokenSource.Cancel();
            _navigationStack.Unregister(this);
            Log.Debug(LogCategory.Feature, "SQ:AdventuresMapController stopped");
        }

        /// <summary>
        /// Detaches the timer view, stops the ticker and removes the timeout child; it can run more
        /// than once, on chapter switches and on stop.
        /// </summary>
        private void UnloadScene()
        {
            _timerView = null;
            _secondsTicker?.Stop();

            if (_timeoutController != null)
            {
                RemoveController(_timeoutController);
            }
        }

        #endregion

        #region OnDispose

        /// <summary>
        /// The switcher is disposed and the progress subscription from OnInitialize is removed
        /// here, after stop.
        /// </summary>
        protected override void OnDispose()
        {
            _viewSwitcher.DisposeIfNotNull();
            _adventuresMapProgressService.StepCompletedEvent -= OnStepCompleted;
        }

        #endregion

        #region Navigation
        /// <summary>
        /// Navigation cancel goes through the close token, which completes the controller.
        /// </summary>
        void ICancellable.Cancel()
        {
            CloseTokenSource.Cancel();
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Applies dynamic image assets, then text assets, for one asset key, each with its own
        /// strategy. It returns false and logs which kind failed when either step fails or the
        /// controller stops; texts are not tried after an image failure.
        /// </summary>
        private async Task<bool> CustomizeView(ICustomizableViewItem view, string assetKey,
                                               string[] textAssets,
                                               string[] imageAssets,
                                               Func<int, int, bool> textAssetsStrategy,
                                               Func<int, int, bool> imagesStrategy)
        {
            var customizationResult = await _commandFactory.Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(assetKey, imageAssets, view, imagesStrategy, StopToken);
            if (!IsControllerAlive || !customizationResult)
            {
                Log.Error($"SQ: Failed to load image dynamic assets for asset key {assetKey}");
                return false;
            }
            customizationResult = await _commandFactory.Get<IDynamicAssetsCustomizationCommand>().CustomizeAsTexts(assetKey, textAssets, view, textAssetsStrategy, StopToken);
            if (!IsControllerAlive || !customizationResult)
            {
                Log.Error($"SQ: Failed to load text dynamic assets for asset key {assetKey}");
                return false;
            }
            return true;
        }

        #endregion

        #region Info screen

        /// <summary>
        /// Publishes the info-screen request with this view context and the current power-up
        /// duration, so the full info must be loaded when the button is clicked.
        /// </summary>
        private void OnInfoButtonClicked()
        {
            _eventBusPublisher.Publish("BRITEVEX.Adventures", "ShowAdventureInfoScreen",
                new AdventureInfoScreenModel { ViewContext = ViewContext, PowerUpDurationSec = _currentFullInfo.PowerUpInfo.DurationSec});
        }

        #endregion
    }
}
