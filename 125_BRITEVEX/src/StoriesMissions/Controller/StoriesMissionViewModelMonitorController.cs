/*
 * Turns event-bus messages into view-model updates for the stories mission. On start it subscribes
 * to panel-info and free-spin events, then requests the initial slot activities. Each panel-info
 * message updates the mission config, then either sets up a new panel config or updates the
 * current one, depending on whether the mission changed. Setup raises PanelUiConfigCreatedEvent on
 * success, and both paths raise PanelUiConfigFailedEvent when the asset model is empty; the root
 * controller listens to both events.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.StoriesMissions.Contracts;
using BRITEVEX.StoriesMissions.Model.Assets;
using BRITEVEX.StoriesMissions.Provider.Assets;
using BRITEVEX.StoriesMissions.Model.Builder;
using BRITEVEX.StoriesMissions.Model.Panel;
using BRITEVEX.StoriesMissions.Model.ViewModel;
using BRITEVEX.StoriesMissions.Utils;
using XLog;
using LogManager = XLog.LogManager;

namespace BRITEVEX.StoriesMissions.Controller
{
    public class StoriesMissionViewModelMonitorController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoriesMissionViewModelMonitorController));

        private readonly IEventBusService _eventBusService;

        private readonly IStoriesMissionAssetsProvider _assetsProvider;
        private readonly IStoriesMissionViewModelUpdatable _viewModel;

        private IDisposable[] _subscriptions;

        /// <summary>
        /// The last panel info handled, which MissionChanged compares against; it is null before
        /// the first message and while a setup is running.
        /// </summary>
        private PanelInfoDto _currentPanelInfo;

        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check even
        /// when nothing has subscribed.
        /// </summary>
        public event Action PanelUiConfigCreatedEvent = () => { };
        public event Action PanelUiConfigFailedEvent = () => { };

        public StoriesMissionViewModelMonitorController(
            IStoriesMissionViewModelUpdatable viewModel,
            IEventBusService eventBusService,
            IStoriesMissionAssetsProvider assetsProvider)
        {
            _viewModel = viewModel;

            _eventBusService = eventBusService;
            _assetsProvider = assetsProvider;
        }

        protected override void OnInitialize()
        {
            // no needs
        }

        protected override async void OnStart()
        {
            _subscriptions = new[]
            {
                _eventBusService.SubscribeDeserializableData<PanelInfoDto>("BRITEVEX.StoriesMissions", "ShowMissionPanel", OnPanelInfoReceivedHandler),
                _eventBusService.SubscribeSimple("BRITEVEX.StoriesSlot", "BeginFreeSpins", OnBeginFreeSpins),
                _eventBusService.SubscribeSimple("BRITEVEX.StoriesSlot", "EndFreeSpins", OnEndFreeSpins)
            };

            // The subscriptions exist before the initial request is awaited, so free-spin events
            // that arrive in the meantime still update the slot state; the initial reply is
            // applied afterwards and can overwrite that state.
            await GetInitialSlotActivities();
        }

        protected override void OnStop()
        {
            _viewModel.Reset();
            _subscriptions.DisposeAll();
        }

        protected override void OnDispose()
        {
            // no needs
        }

        private async Task GetInitialSlotActivities()
        {
            var slotActivities = await _eventBusService.PublishRequest<SlotActivitiesDto>(
                "BRITEVEX.Machines", 
                "GetInitialSlotActivities").Task;
            // The reply is discarded if the controller stopped while waiting.
            if (!IsControllerAlive)
            {
                Log.Info($"Controller {(!IsControllerAlive).TrueFalseString()} stopped");
                return;
            }
            _viewModel.UpdateSlotState(StoriesMissionsModelsBuilder.BuildMissionSlotState(slotActivities));
        }

        /// <summary>
        /// The mission config is updated for every message before any asset work starts. For
        /// example, with current Id "m1", an active next panel with Id "m2" goes through
        /// SetupPanel, while a next panel with Id "m1" and unchanged IsPostponed goes through
        /// UpdatePanel. The message is stored as current once either path returns, even if that
        /// path returned early.
        /// </summary>
        private async void OnPanelInfoReceivedHandler(PanelInfoDto panelInfoDto)
        {
            _viewModel.UpdateMissionConfig(StoriesMissionsModelsBuilder.BuildMissionConfig(panelInfoDto));

            if (MissionChanged(panelInfoDto))
            {
                // Because the current info is cleared first, a message that arrives while setup is
                // waiting for assets is also treated as a changed mission.
                _currentPanelInfo = null;
                await SetupPanel(panelInfoDto);
                _currentPanelInfo = panelInfoDto;
            }
            else
            {
                await UpdatePanel(panelInfoDto);
                _currentPanelInfo = panelInfoDto;
            }
        }

        /// <summary>
        /// Gets the raw assets for the message and builds the asset model. Unless the model is
        /// Empty, it stores a panel config and raises the created event, which makes the root
        /// controller replace the panel controller.
        /// </summary>
        private async Task SetupPanel(PanelInfoDto panelInfoDto)
        {
            PanelRawAssets panelRawAssets = await _assetsProvider.Provide(panelInfoDto, StopToken);
            if (!IsControllerAlive)
            {
                Log.Info($"Controller {(!IsControllerAlive).TrueFalseString()} stopped");
                return;
            }

            PanelAssetModel panelAssetModel = StoriesMissionsModelsBuilder.BuildAssetModel(panelInfoDto.IsActive, panelRawAssets.WatermarkUrl, panelInfoDto.Goal,
                panelRawAssets.PanelAssets, panelRawAssets.Customization, panelInfoDto.CustomizationActions);
            if (panelAssetModel == PanelAssetModel.Empty)
            {
                Log.Info($"asset model {(panelAssetModel == PanelAssetModel.Empty).TrueFalseString()} empty");
                PanelUiConfigFailedEvent();
                return;
            }

            _viewModel.UpdatePanelUiConfig(StoriesMissionsModelsBuilder.BuildPanelConfig(panelInfoDto, panelAssetModel));
            PanelUiConfigCreatedEvent();
        }

        /// <summary>
        /// Runs the same steps as SetupPanel but raises no created event, so the existing panel
        /// controller is kept.
        /// </summary>
        private async Task UpdatePanel(PanelInfoDto panelInfoDto)
        {
            PanelRawAssets panelRawAssets = await _assetsProvider.Provide(panelInfoDto, StopToken);
            if (!IsControllerAlive)
            {
                Log.Info($"Controller {(!IsControllerAlive).TrueFalseString()} stopped");
                return;
            }

            PanelAssetModel panelAssetModel = StoriesMissionsModelsBuilder.BuildAssetModel(panelInfoDto.IsActive, panelRawAssets.WatermarkUrl, panelInfoDto.Goal,
                panelRawAssets.PanelAssets, panelRawAssets.Customization, panelInfoDto.CustomizationActions);
            if (panelAssetModel == PanelAssetModel.Empty)
            {
                Log.Info($"asset model {(panelAssetModel == PanelAssetModel.Empty).TrueFalseString()} empty");
                PanelUiConfigFailedEvent();
                return;
            }

            _viewModel.UpdatePanelUiConfig(StoriesMissionsModelsBuilder.BuildPanelConfig(panelInfoDto, panelAssetModel));
        }

        /// <summary>
        /// The start and end of free spins set the slot-state flag to true and false; the same
        /// setter also receives the initial state built from SlotActivitiesDto.
        /// </summary>
        private void OnBeginFreeSpins()
        {
            _viewModel.UpdateSlotState(new StoriesMissionSlotState(true));
        }

        private void OnEndFreeSpins()
        {
            _viewModel.UpdateSlotState(new StoriesMissionSlotState(false));
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the middle test needs the next panel to be
        /// active and to carry a different Id. An inactive panel with a new Id counts as a change
        /// only if IsPostponed flipped.
        /// </summary>
        private bool MissionChanged(PanelInfoDto nextPanelInfoDto)
        {
            return _currentPanelInfo == null || // first panel show
                   nextPanelInfoDto.IsActive && _currentPanelInfo.Id != nextPanelInfoDto.Id || // next mission if current is done
                   _currentPanelInfo.IsPostponed != nextPanelInfoDto.IsPostponed; // is finish/postpone changed
        }
    }
}
