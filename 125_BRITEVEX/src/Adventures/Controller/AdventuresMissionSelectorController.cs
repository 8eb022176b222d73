/*
 * Runs the difficulty choice for the active adventure mission and completes with a result. OnStart
 * reads the cached lobby info. If the active mission has not started and has difficulty modes, it
 * works under an overlay: it downloads the popup assets, creates the selection popup, attaches a
 * jackpot panel and customizes the popup images. It then shows the popup and activates the chosen
 * mission. A failed download, a failed customization or a controller that dies while waiting ends
 * the run early with Unknown or CustomizationError. Choosing a difficulty takes two clicks on the
 * same option.
 */
using System.Threading.Tasks;
using Core;
using EventBus;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.Adventures.API.Model;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.Model.ShortInfo;
using BRITEVEX.Adventures.Service;
using BRITEVEX.Adventures.View.Popups;
using BRITEVEX.AdventuresJackpot.API.Command;
using BRITEVEX.AdventuresJackpot.API.JackpotPanel;
using BRITEVEX.AdventuresJackpot.Controller;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Adventures.Controller
{
    public class AdventuresMissionSelectorController : UIControllerWithResultBase<AdventuresMissionSelectorControllerResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AdventuresMissionSelectorController));

        /// <summary>
        /// The jackpot amount is the difficulty id plus this shift; for example, id 0 gives 1 and
        /// id 2 gives 3.
        /// </summary>
        private const int DifficultyIdAmountShift = 1;

        private readonly IAdventuresService _adventuresService;
        private readonly ICommandFactory _commandFactory;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IRemoteAssetsHandler _assetsHandler;

        private PowerUpModel _powerUpModel;
        private ISwitchableJackpotPanel _jackpotPanelController;
        private AdventuresSelectionPopup _popup;
        /// <summary>
        /// -1 means nothing is selected yet, so the first click never counts as a repeat.
        /// </summary>
        private int _selectedDifficultyId = -1;

        public override bool HasFastInitialization => true;

        public AdventuresMissionSelectorController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
            IAdventuresService adventuresService, ICommandFactory commandFactory, IEventBusPublisher eventBusPublisher,
            IRemoteAssetsHandler assetsHandler) : base(uiFactory, overlayFactory)
        {
            _adventuresService = adventuresService;
            _commandFactory = commandFactory;
            _eventBusPublisher = eventBusPublisher;
            _assetsHandler = assetsHandler;
        }

        /// <summary>
        /// Fluent setter; the info-screen button handler reads this model, so it should be set
        /// before the popup can be clicked.
        /// </summary>
        public AdventuresMissionSelectorController WithPowerUpInfo(PowerUpModel powerUpModel)
        {
            _powerUpModel = powerUpModel;
            return this;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// async void: nothing awaits this, so the outcome is reported only through Complete.
        /// </summary>
        protected override async void OnStart()
        {
            var shortInfoModels = _adventuresService.GetAdventureLobbyCachedInfo();
            await SelectActiveMission(shortInfoModels);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The popup exists only if the selection path got as far as creating it.
            if (_popup != null)
            {
                _popup.DifficultyClicked -= OnDifficultyClicked;
                _popup.Dispose();
            }
        }

        private static int GetJackpotAmountByDifficultyId(int difficultyId)
        {
            return difficultyId + DifficultyIdAmountShift;
        }

        private async Task SelectActiveMission(MissionsShortInfoModel shortInfoModels)
        {
            var mission = shortInfoModels.GetActiveMission();

            // A started mission, or one without difficulty, skips the popup and keeps its current
            // value for the final result.
            if (!mission.IsStarted && mission.HasDifficulty)
            {
                // The overlay is disposed when the using block ends, so it covers loading and
                // customization but not the visible popup.
                using (OverlayFactory.Show(ViewContext))
                {
                    var missions = shortInfoModels.GetOrderedMissionsByType(MissionType.DifficultyModesMission);

                    var isLoaded = await _assetsHandler.RequestAndWait("adventures_popups_selection", StopToken);

                    if (!isLoaded)
                    {
                        Log.Error("Failed to download resource associated with tag 'adventures_popups_selection'.");
                        // Completes as Unknown, since the popup cannot be shown without its assets.
                        Complete(AdventuresMissionSelectorControllerResult.Unknown);
                        return;
                    }

                    _popup = await UIFactory.CreateAndInitializeAsync<AdventuresSelectionPopup>();
                    // Checked after each await, because the controller can be stopped while it
                    // waits.
                    if (!IsControllerAlive)
                    {
                        Complete(AdventuresMissionSelectorControllerResult.Unknown);
                        return;
                    }

                    _popup.SetMissions(missions);

                    // This must come after _popup is assigned, because InitializeJackpotPanel
                    // calls _popup.SetJackpotMode.
                    InitializeJackpotPanel(_popup.JackpotPanelContainer);

                    // The popup images come from the asset key of the active mission's chapter.
                    var assetKey = AdventuresAssetKeyBuilder
                        .GetChapterAssetKey(mission.MissionUid, mission.ChapterId);

                    var wasCustomized = await _commandFactory
                        .Get<IDynamicAssetsCustomizationCommand>()
                        .CustomizeAsMedia(
                            assetKey, 
                            AdventuresDynamicAssetsComposer.DifficultySelectImageAssetsList,
                            _popup,
                            DynamicAssetsCustomizationStrategy.All,
                            StopToken);

                    if (!IsControllerAlive)
                    {
                        Complete(AdventuresMissionSelectorControllerResult.Unknown);
                        return;
                    }

                    // A failed customization gets its own result, separate from the Unknown used
                    // when the controller died.
                    if (!wasCustomized)
                    {
                        Complete(AdventuresMissionSelectorControllerResult.CustomizationError);
                        return;
                    }
                }

                _popup.DifficultyClicked += OnDifficultyClicked;
                _popup.InfoScreenButtonClicked += OnInfoScreenButtonClicked;
                
                var popupResult = await this.ShowPopup(_popup);

                // Only a completed popup activates a mission; otherwise mission becomes Empty and
                // the result is Unknown.
                if (popupResult.IsCompleted)
                {
                    // The result is the model that OnDifficultyClicked passed to DoClose.
                    shortInfoModels.ActivateMission(popupResult.Result);
                }
                else
                {
                    mission = MissionShortInfoModel.Empty;
                }
            }

            // Example: a started mission never shows the popup and gives Selected, unless
            // GetActiveMission returned Empty.
            var result = mission != MissionShortInfoModel.Empty
                ? AdventuresMissionSelectorControllerResult.Selected
                : AdventuresMissionSelectorControllerResult.Unknown;

            Complete(result);
        }

        /// <summary>
        /// The first click on id 1 stores it and sets the jackpot amount to 2; a second click on id
        /// 1 removes the panel, detaches this handler and closes the popup with that model.
        /// </summary>
        private void OnDifficultyClicked(MissionShortInfoModel model, int id)
        {
            if (_selectedDifficultyId == id)
            {
                // The panel controller is removed before the popup closes, so it is gone by the
                // time ShowPopup returns.
                RemovePanel();
                _popup.DifficultyClicked -= OnDifficultyClicked;
                _popup.DoClose(model);
            }

            _selectedDifficultyId = id;
            _jackpotPanelController?.SetAvailableJackpotsAmount(GetJackpotAmountByDifficultyId(id));
        }

        private void RemovePanel()
        {
            if (_jackpotPanelController != null)
            {
                RemoveController(_jackpotPanelController);
            }
        }

        private void InitializeJackpotPanel(ContainerNode container)
        {
            var command = _commandFactory.Get<IAdventuresJackpotPanelInitializationCommand>();
            // TryExecute may return null, in which case the popup stays out of jackpot mode and
            // the panel calls are skipped by their null checks.
            _jackpotPanelController = command.TryExecute(this, container, false);

            if (_jackpotPanelController != null)
            {
                _popup.SetJackpotMode();
            }
        }

        private void OnInfoScreenButtonClicked()
        {
            // AdventureInfoScreenController subscribes to this same channel and event name, so it
            // shows the info screen in this view context with the power-up duration.
            _eventBusPublisher.Publish(
                "BRITEVEX.Adventures",
                "ShowAdventureInfoScreen",
                new AdventureInfoScreenModel
                {
                    ViewContext = ViewContext,
                    PowerUpDurationSec = _powerUpModel.DurationSec,
                });
        }
    }
}
