/*
 * Decides when the stories mission UI exists for the current slot. When a slot reports ready and
 * its machine id is in the configured list, it creates a view-model monitor over the shared view
 * model. Each panel config the monitor creates makes this controller close the panel controller
 * and replace it. Failures from this controller or the panel controller are published as
 * MissionPanelFail; handling that event, like a slot disposal, removes both child controllers.
 */
using System;
using Autofac;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.StoriesMissions.Model.ViewModel;
using BRITEVEX.StoriesMissions.Utils;
using XLog;
using LogManager = XLog.LogManager;

namespace BRITEVEX.StoriesMissions.Controller
{
    public class StoriesMissionsRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoriesMissionsRootController));
        
        private readonly IEventBusService _eventBusService;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IControllerFactory _controllerFactory;
        private readonly StoriesMissionViewModel _viewModel;
        /// <summary>
        /// Machine ids are read once from dynamic config; if the list is empty, no slot gets a
        /// monitor.
        /// </summary>
        private readonly int[] _includedMachines;
        
        /// <summary>
        /// The id of the last supported machine that reported ready; each new panel controller
        /// receives it to pick its scene provider.
        /// </summary>
        private int _gameId;

        private IDisposable[] _subscriptions;
        
        private StoriesMissionPanelController _panelController;
        private StoriesMissionViewModelMonitorController _viewModelMonitor;
        
        public StoriesMissionsRootController(
            IEventBusService eventBusService,
            IObservableViewContext observableViewContext,
            IControllerFactory controllerFactory,
            IDynamicConfig dynamicConfig)
        {
            _eventBusService = eventBusService;
            _observableViewContext = observableViewContext;
            _controllerFactory = controllerFactory;
            
            // A single shared instance goes to both the monitor, as the updatable interface, and
            // the panel controller, as the observable one.
            _viewModel = StoriesMissionViewModel.GetInstance();

            _includedMachines = dynamicConfig.GetArrayOf<int>("story:included_machines");
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _subscriptions = new[]
            {
                _eventBusService.SubscribeSimple("BRITEVEX.StoriesMissions", "MissionPanelFail", OnMissionPanelFailed),
                _eventBusService.SubscribeSimple(
                    "BRITEVEX.Machines:SlotActivities",
                    "SlotDisposed",
                    OnSlotDisposedHandler),
                _eventBusService.Subscribe("BRITEVEX.Machines:SlotActivities", "SlotReady", (int machineId) => OnSlotReady(machineId))
            };
        }

        protected override void OnStop()
        {
            _subscriptions.DisposeAll();
        }

        protected override void OnDispose()
        {
        }

        private void OnMissionPanelFailed()
        {
            RemovePanelController();
            RemoveViewModelMonitor();
        }

        private void OnSlotReady(int machineId)
        {
            if (IsMachineSupported(machineId))
            {
                _gameId = machineId;
                _viewModelMonitor = _controllerFactory.CreateEx<StoriesMissionViewModelMonitorController, IStoriesMissionViewModelUpdatable>(_viewModel)
                    .WithContext(_observableViewContext.ViewContext)
                    .Build();

                _viewModelMonitor.PanelUiConfigCreatedEvent += OnPanelUiConfigCreated;
                _viewModelMonitor.PanelUiConfigFailedEvent += OnPanelUiConfigFailed;
                AddController(_viewModelMonitor);
            }
        }

        /// <summary>
        /// The view context must be able to show, or else the flow is stopped. An existing panel is
        /// hidden and awaited first, and if this controller stopped during that wait, nothing is
        /// replaced.
        /// </summary>
        private async void OnPanelUiConfigCreated()
        {
            Log.Info($"Start adding panel");

            if (!_observableViewContext.CanViewContextShow)
            {
                Log.Info($"View Context is invalid, can show = {_observableViewContext.CanViewContextShow}");
                StopPanelFlow();
                return;
            }

            if (_panelController != null)
            {
                await _panelController.ClosePanel();
                if (!IsControllerAlive)
                {
                    return;
                }
            }

            RemovePanelController();
            AddPanelController();
        }

        private void OnPanelUiConfigFailed()
        {
            StopPanelFlow();
        }

        private void OnSlotDisposedHandler()
        {
            RemovePanelController();
            RemoveViewModelMonitor();
        }

        /// <summary>
        /// Builds the panel controller only when the view model has data, passing the stored game
        /// id, and adds it as a child; with no data, the flow is stopped through MissionPanelFail.
        /// </summary>
        private void AddPanelController()
        {
            if (_viewModel.IsNotEmpty)
            {
                RemovePanelController();
                _panelController = _controllerFactory.CreateEx<StoriesMissionPanelController, StoriesMissionPanelController.Parameters>(
                        new StoriesMissionPanelController.Parameters(_gameId, _viewModel))
                    .WithContext(_observableViewContext.ViewContext)
                    .Build();

                AddController(_panelController);
                return;
            }

            Log.Info($"ViewModel == null, absent data for creating panel");
            StopPanelFlow();
        }

        private void RemovePanelController()
        {
            if (_panelController != null)
            {
                RemoveController(_panelController);
                _panelController = null;
            }
        }

        /// <summary>
        /// The handlers are detached before removal, so a removed monitor can no longer trigger
        /// panel creation or failure here.
        /// </summary>
        private void RemoveViewModelMonitor()
        {
            if (_viewModelMonitor != null)
            {
                _viewModelMonitor.PanelUiConfigFailedEvent -= OnPanelUiConfigFailed;
                _viewModelMonitor.PanelUiConfigCreatedEvent -= OnPanelUiConfigCreated;

                RemoveController(_viewModelMonitor);
                _viewModelMonitor = null;
            }
        }

        /// <summary>
        /// Publishing MissionPanelFail reaches this controller's own OnMissionPanelFailed
        /// subscription, the same path taken by failures that the panel controller publishes.
        /// </summary>
        private void StopPanelFlow()
        {
            _eventBusService.PublishSimple("BRITEVEX.StoriesMissions", "MissionPanelFail");
        }

        /// <summary>
        /// Array.IndexOf returns -1 for an absent id. With included ids {101, 205}, id 205 gives
        /// index 1 and is supported, while id 7 gives -1 and is not.
        /// </summary>
        private bool IsMachineSupported(int machineId)
        {
            return Array.IndexOf(_includedMachines, machineId) > -1;
        }
    }
}
