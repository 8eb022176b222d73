/*
 * Drives the blast game progress panel in the left side bar. It loads remote resources and media
 * assets, builds the panel, and keeps it updated from pick game messages and slot activity events.
 * PreparePanel must run before the panel exists, and until then the message and update handlers
 * return early because _panel is null. The board opens on its own only when three things hold
 * together: no slot activity is reported, the panel's progress bar is full, and the game is
 * flagged active by an available pick game or completed progress. Two timers switch the panel
 * between a countdown and a percentage until the finish time passes, then deactivate it.
 */
using System;
using EventBus;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BlastGame.Command;
using BRITEVEX.BlastGame.Tutorial.Command;
using BRITEVEX.BlastGame.UI.ProgressPanel;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.LeftSideBar;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.PickGame.API.Service;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Monosyne.Ext;
using XLog;
using SF.Common.Logging;

namespace BRITEVEX.BlastGame.Controller
{
    public class BlastGameProgressPanelController : UIControllerBase
    {
        /// <summary>
        /// GeneralInterval drives the display tick. PercentageInterval is five times longer and
        /// flips _showTimer, so each display mode lasts five display ticks.
        /// </summary>
        private const float GeneralInterval = 1000;
        private const float PercentageInterval = 5000;
        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BlastGameProgressPanelController));        
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IPickGameMessagingService _pickGameMessagingService;
        private readonly ICommandFactory _commandFactory;
        private readonly IPickGameProgressService _pickGameProgressService;
        private readonly IEventBusService _eventBusService;
        private readonly IFeatureOfferService _featureOfferService;
        private readonly IFeatureProvider _featureProvider;

        private IDisposable[] _subscriptions;

        private BlastGameProgressPanel _panel;
        private GameTimer _timer;
        private GameTimer _showPercentageTimer;
        /// <summary>
        /// Starts as Empty, which RefreshProgressModel treats as no data. Each refresh replaces it,
        /// even a refresh that then reports failure.
        /// </summary>
        private PickGameProgressInfoModel _activeProgressModel = PickGameProgressInfoModel.Empty;
        private Dictionary<string, Stream> _imageAssetsList = new Dictionary<string, Stream>();
        /// <summary>
        /// True while OnProgressUpdated awaits the panel's UpdateProgress. Board and tutorial
        /// clicks are ignored during that time.
        /// </summary>
        private bool _isProgressUpdating;
        /// <summary>
        /// Set by an available pick game or by completed progress. Cleared after an automatic board
        /// opening, or after a manual opening while progress is still incomplete.
        /// </summary>
        private bool _isBlastGameActive;
        /// <summary>
        /// Holds the value from the last slot activities event. It starts false, so no automatic
        /// opening can happen before the first such event arrives.
        /// </summary>
        private bool _noSlotActivity;
        /// <summary>
        /// Toggled by the percentage timer. When false the tick shows the percentage, and when true
        /// it shows the countdown.
        /// </summary>
        private bool _showTimer;

        public BlastGameProgressPanelController(UIFactory uiFactory, IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            IPickGameMessagingService pickGameMessagingService,
            ICommandFactory commandFactory,
            IDynamicAssetsService dynamicAssetsService,
            IPickGameProgressService pickGameProgressService,
            IEventBusService eventBusService,
            IFeatureOfferService featureOfferService,
            IFeatureProvider featureProvider)
            : base(uiFactory, overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _pickGameMessagingService = pickGameMessagingService;
            _commandFactory = commandFactory;
            _dynamicAssetsService = dynamicAssetsService;
            _pickGameProgressService = pickGameProgressService;
            _eventBusService = eventBusService;
            _featureOfferService = featureOfferService;
            _featureProvider = featureProvider;
        }

        public ILeftSidePanel Panel => _panel;

        /// <summary>
        /// Subscriptions are made before PreparePanel builds the panel. Events that arrive early
        /// only update the flags, and TryStartBlastGame then waits for the panel.
        /// </summary>
        protected override void OnInitialize()
        {
            _subscriptions = new[]
            {
                _eventBusService.Subscribe<SlotActivityContext>(
                    "BRITEVEX.Machines:SlotActivities",
                    "SlotActivitiesUpdated",
                    HandleSlotActivitiesEvent)
            };

            SubscribeOnMessaging();
        }

        private void HandleSlotActivitiesEvent(SlotActivityContext context)
        {
            _noSlotActivity = context.NoSlotActivity;
            TryStartBlastGame();
        }

        private void OnPickGameAvailable()
        {
            _isBlastGameActive = true;
            TryStartBlastGame();
        }

        private void TryStartBlastGame()
        {
            // All three conditions must hold at the same moment. The slot activity, pick game
            // available and progress updated handlers each check them again, so whichever
            // condition is met last opens the board.
            if (CheckAdditionalActivity() && CheckProgressPanel() && _isBlastGameActive)
            {
                OpenBoard();
                // Cleared right after OpenBoard starts, without waiting for it, so a repeated
                // event does not open the board again until the flag is set anew.
                _isBlastGameActive = false;
            }
        }

        private bool CheckAdditionalActivity()
        {
            return _noSlotActivity;
        }

        private bool CheckProgressPanel()
        {
            return _panel != null && _panel.IsProgressBarFull;
        }

        private void OnExtraPicksAdded(PickGameExtraPicksAddedMessageModel extraPicksAddedModel)
        {
            // Only extra picks for the New game type are shown, the same type this controller uses
            // for progress.
            if (_panel != null && extraPicksAddedModel.GameType == PickGameType.New)
            {
                _panel.SetExtraPicksAmount(extraPicksAddedModel.PicksAmount);
            }
        }

        protected override void OnStart()
        {
        }

        /// <summary>
        /// After the popup's task completes, the panel is refreshed from the service, unless the
        /// controller was disposed in the meantime.
        /// </summary>
        private async void OpenBoard()
        {
            // The game id comes from the service's cached progress for the New type, not from
            // _activeProgressModel.
            await _commandFactory
                .Get<BlastGameStartCommand>()
                .Execute(this, _pickGameProgressService.GetCachedProgressInfo(PickGameType.New).PickGameId);

            if (!IsControllerAlive)
            {
                return;
            }

            await UpdatePanel();
        }

        private Task OpenTutorial()
        {
            return _commandFactory
                .Get<BlastGameOpenTutorialCommand>()
                .Execute(this, _activeProgressModel.PickGameId);
        }

        /// <summary>
        /// Refreshes the model. Only when the model is non-empty and the controller is still alive
        /// does it check completion again and redraw the panel. Completed progress sets
        /// _isBlastGameActive again but does not open the board here.
        /// </summary>
        public async Task UpdatePanel()
        {
            if (_panel == null)
            {
                return;
            }

            var isDataRefreshed = await RefreshProgressModel();

            if (!IsControllerAlive)
            {
                return;
            }

            if (!isDataRefreshed)
            {
                return;
            }

            CheckIsProgressCompleted();
            _panel.UpdatePanel(_activeProgressModel);
        }

        /// <summary>
        /// Returns false for an empty model or a disposed controller. In both cases the field keeps
        /// whatever the service returned.
        /// </summary>
        private async Task<bool> RefreshProgressModel()
        {
            _activeProgressModel = await _pickGameProgressService.GetPickGameProgressInfo(PickGameType.New);
            
            if (!IsControllerAlive || _activeProgressModel == PickGameProgressInfoModel.Empty)
            {
                Log.Info(LogCategory.Feature, "BlastGameProgressPanelController: PickGameProgressInfoModel is empty");
                return false;
            }

            return true;
        }

        private void CheckIsProgressCompleted()
        {
            if (_activeProgressModel.IsProgressCompleted)
            {
                _isBlastGameActive = true;
            }
        }

        /// <summary>
        /// Runs its steps in order, with a liveness check after each one: request the
        /// blast_game_progress resources, refresh progress, fetch the panel's media assets for the
        /// model's AssetId, then create the panel. Any failure logs and returns with _panel still
        /// null, which the root controller reads as having no panel.
        /// </summary>
        public async Task PreparePanel()
        {
            var resourcesLoaded = await _assetsHandler.RequestAndWait(
                "blast_game_progress",
                StopToken);
            if (!IsControllerAlive)
            {
                return;
            }

            if (!resourcesLoaded)
            {
                Log.Error(LogCategory.Feature,$"BlastGameProgress: Resources not loaded");
                return;
            }

            var isDataRefreshed = await RefreshProgressModel();

            if (!IsControllerAlive)
            {
                return;
            }

            if (!isDataRefreshed)
            {
                return;
            }

            _imageAssetsList = await _dynamicAssetsService.GetMediaAssetsWithCache(
                _activeProgressModel.AssetId,
                BlastGameDynamicAssetsComposer.ProgressPanelImageAssets,
                StopToken);

            if (!IsControllerAlive)
            {
                return;
            }

            if (_imageAssetsList.Count == 0)
            {
                Log.Error(LogCategory.Feature, "BlastGameProgress: Image assets initialization failed!");
                return;
            }

            _panel = await UIFactory.CreateAndInitializeAsync<BlastGameProgressPanel>(StopToken);

            // A panel created after disposal is disposed here, because OnDispose ran while _panel
            // was still null and could not release it.
            if (!IsControllerAlive)
            {
                _panel?.Dispose();
                return;
            }

            _panel.SetData(_activeProgressModel, _imageAssetsList);
            _panel.BtnGoToBoardClicked += TryOpenBoard;
            _panel.BtnShowOfferClicked += ShowOffer;

            // Timers start only once the panel exists, because OnTimerTick calls _panel without a
            // null check.
            InitTimers();

            // Checked after the panel is created, so progress that is already finished sets the
            // flag for the first TryStartBlastGame.
            CheckIsProgressCompleted();

            InitializeBlastGameTutorialButton();
        }

        private void InitializeBlastGameTutorialButton()
        {
            // When the segment feature is off, the tutorial button is never initialized and no
            // tutorial click handler is attached.
            if (!_featureProvider.IsSegmentIdEnabled(GameFeature.OfferingBlastGameTutorialButtonInProgressWidget))
            {
                return;
            }
            
            _panel.BtnTutorialClicked += TryOpenTutorial;
            _panel.InitializeTutorialButton();
        }

        /// <summary>
        /// Triggers an automatic feature offer with the BastilleProgress trigger and passes the
        /// controller's StopToken.
        /// </summary>
        private async void ShowOffer()
        {
            var featureOfferData = new FeatureOfferData(
                FeatureOfferTrigger.BastilleProgress,
                FeatureOfferType.Auto);

            await _featureOfferService.Trigger(
                featureOfferData,
                StopToken);
        }

        private void TryOpenBoard()
        {
            // A click during a progress update is dropped rather than queued.
            if (_isProgressUpdating)
            {
                return;
            }

            OpenBoard();

            // When progress is incomplete, the flag is cleared so a later slot activity event
            // cannot reopen the board. Completed progress leaves it set.
            if (!_activeProgressModel.IsProgressCompleted)
            {
                _isBlastGameActive = false;
            }
        }

        private async void TryOpenTutorial()
        {
            if (_isProgressUpdating)
            {
                return;
            }

            // The handler is detached while the tutorial is open, so repeated clicks cannot open
            // it twice. It is attached again afterwards.
            _panel.BtnTutorialClicked -= TryOpenTutorial;
            await OpenTutorial();
            // The controller (and its panel) may have gone while the tutorial was open, as OpenBoard checks.
            if (!IsControllerAlive)
            {
                return;
            }
            _panel.BtnTutorialClicked += TryOpenTutorial;
        }

        private void InitTimers()
        {
            _timer = new GameTimer(GeneralInterval);
            _timer.Elapsed += OnTimerTick;
            _timer.Start();
            _timer.Fire();

            _showPercentageTimer = new GameTimer(PercentageInterval);
            _showPercentageTimer.Elapsed += OnPercentageTimerTick;
            _showPercentageTimer.Start();
            _showPercentageTimer.Fire();
        }

        private void OnPercentageTimerTick()
        {
            _showTimer = !_showTimer;
        }

        /// <summary>
        /// Example: with FinishTime 90 seconds away, each tick shows either the countdown or the
        /// percentage. Once the difference reaches zero or below, both timers stop and the panel is
        /// deactivated.
        /// </summary>
        private void OnTimerTick()
        {
            var timeRemaining = _activeProgressModel.FinishTime - DateTime.UtcNow;
            if (timeRemaining.Ticks > 0)
            {
                if (_showTimer)
                {
                    _panel.UpdateTimer(timeRemaining);
                }
                else
                {
                    _panel.ShowProgressPercentage();
                }

                return;
            }

            _timer.Stop();
            _showPercentageTimer?.Stop();
            _panel.Deactivate();
        }

        private void SubscribeOnMessaging()
        {
            _pickGameMessagingService.PickGameAvailableAction += OnPickGameAvailable;
            _pickGameMessagingService.ExtraPicksAddedAction += OnExtraPicksAdded;
            _pickGameMessagingService.ProgressUpdatedAction += OnProgressUpdated;
        }

        private async void OnProgressUpdated(PickGameProgressMessageModel progressMessage)
        {
            if (_panel == null)
            {
                return;
            }

            // A message whose Guid differs from the active model's is dropped, so progress for
            // another game does not move this panel.
            if (progressMessage.Guid != _activeProgressModel?.Guid)
            {
                Log.Info(LogCategory.Feature, "BlastGameProgress: wrong progress received!");
                return;
            }

            // The flag blocks clicks while the panel update is awaited. TryStartBlastGame then
            // checks whether the updated bar is now full.
            _isProgressUpdating = true;
            await _panel.UpdateProgress(progressMessage);
            _isProgressUpdating = false;
            TryStartBlastGame();
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Releases the panel, its click handlers, the timers and the messaging handlers.
        /// _subscriptions is assigned in OnInitialize, so disposal expects initialization to have
        /// run.
        /// </summary>
        protected override void OnDispose()
        {
            if (_panel != null)
            {
                _panel.Dispose();
                _panel.BtnGoToBoardClicked -= TryOpenBoard;
                _panel.BtnShowOfferClicked -= ShowOffer;
                _panel.BtnTutorialClicked -= TryOpenTutorial;
                _panel = null;
            }
            
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }

            if (_showPercentageTimer != null)
            {
                _showPercentageTimer.Stop();
                _showPercentageTimer = null;
            }

            _pickGameMessagingService.PickGameAvailableAction -= OnPickGameAvailable;
            _pickGameMessagingService.ExtraPicksAddedAction -= OnExtraPicksAdded;
            _pickGameMessagingService.ProgressUpdatedAction -= OnProgressUpdated;

            _subscriptions.DisposeAll();
        }
    }
}
