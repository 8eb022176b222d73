/*
 * Watches machine lifecycle events on the event bus and runs a StoriesFlowController for machines
 * listed in the story:included_machines config. When a slot root controller starts, story data is
 * preloaded with a cancellable token. When the slot is ready, a flow controller is created and
 * added as a child. Slot disposal, slot root stop or this controller's stop removes that child and
 * cancels the preload. A mission panel holder id may arrive before the flow controller exists, so
 * it is stored and handed over when the controller is created.
 */
using System;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Stories.Contracts;
using BRITEVEX.Stories.Service;
using XLog;

namespace BRITEVEX.Stories.Controller
{
    public class StoriesRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoriesRootController));

        private readonly IEventBusService _eventBusService;
        private readonly IControllerFactory _controllerFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly StoriesService _storiesService;
        /// <summary>
        /// Read once at construction. Every handler that receives a machine id ignores machines
        /// missing from this list.
        /// </summary>
        private readonly int[] _includedMachines;
        /// <summary>
        /// Cancelled whenever the story flow stops, which aborts a preload still in progress.
        /// </summary>
        private readonly RepeatableCancellationTokenSource _preloaderCts;
        private IDisposable[] _subscriptions;

        private StoriesFlowController _flowController;
        private string _panelHolderId;

        public StoriesRootController(
            IEventBusService eventBusService,
            IControllerFactory controllerFactory,
            IObservableViewContext observableViewContext,
            DynamicConfig.IDynamicConfig dynamicConfig,
            StoriesService storiesService
        )
        {
            _eventBusService = eventBusService;
            _controllerFactory = controllerFactory;
            _observableViewContext = observableViewContext;
            _storiesService = storiesService;

            _includedMachines = dynamicConfig.GetArrayOf<int>("story:included_machines");
            _preloaderCts = new RepeatableCancellationTokenSource();
        }

        protected override void OnInitialize()
        { }

        protected override void OnStart()
        {
            _subscriptions = new IDisposable[]
            {
                _eventBusService.Subscribe<int>("BRITEVEX.Machines:SlotActivities", "SlotReady", HandleMachineStarted),
                _eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", OnSlotDisposedHandler),
                _eventBusService.Subscribe<int>("StartStopSlot", "SlotRootControllerStarted", OnSlotRootControllerStarted),
                _eventBusService.Subscribe<int>("StartStopSlot", "SlotRootControllerStopped", OnSlotRootControllerStopped),
                _eventBusService.SubscribeDeserializableData<MissionPanelHolderDto>("BRITEVEX.StoriesSlot", "MissionPanelHolder", OnSlotPanelReceivedHandler)
            };
        }

        private void OnSlotPanelReceivedHandler(MissionPanelHolderDto panelDto)
        {
            // While a flow controller exists, the id goes straight to it and _panelHolderId keeps
            // its earlier value. That stored value is what the next flow controller created
            // receives.
            if (_flowController != null)
            {
                _flowController.SetPanelHolderId(panelDto.HolderId);
            }
            else
            {
                _panelHolderId = panelDto.HolderId;
            }
        }

        protected override void OnStop()
        {
            StopStoryFlow();

            _subscriptions.DisposeAll();
        }

        protected override void OnDispose()
        { }

        /// <summary>
        /// Triggered by SlotReady. It builds the flow controller for this machine and passes it the
        /// holder id stored so far, which is null if none has arrived yet.
        /// </summary>
        private void HandleMachineStarted(int machineId)
        {
            if (!IsMachineSupported(machineId))
                return;

            Log.Info($"Story feature starting in machine {machineId}");

            if (!_observableViewContext.CanViewContextShow)
            {
                Log.Error("ViewContext is null");
                return;
            }

            _flowController = _controllerFactory.CreateEx<StoriesFlowController, int>(machineId).WithContext(_observableViewContext.ViewContext).Build();
            _flowController.SetPanelHolderId(_panelHolderId);

            AddController(_flowController);
        }

        /// <summary>
        /// SlotDisposed carries no machine id, so it stops whichever flow is current without the
        /// support check.
        /// </summary>
        private void OnSlotDisposedHandler()
        {
            StopStoryFlow();
        }

        private void StopStoryFlow()
        {
            // Cancelling first stops a running preload even when no flow controller was ever
            // created.
            _preloaderCts.Cancel();
            if (_flowController != null)
            {
                RemoveController(_flowController);
                _flowController = null;
            }
        }

        private void OnSlotRootControllerStarted(int machineId)
        {
            if (!IsMachineSupported(machineId))
                return;

            // The preload is not awaited. It uses the shared preloader token, so any later
            // StopStoryFlow cancels it.
            _storiesService.Preload(machineId, _preloaderCts.Token);
        }

        private void OnSlotRootControllerStopped(int machineId)
        {
            if (!IsMachineSupported(machineId))
                return;

            StopStoryFlow();
        }

        private bool IsMachineSupported(int machineId)
        {
            // Array.IndexOf gives -1 for an absent id. With a list of [3, 7], machine 7 gives 1
            // and is supported, while machine 9 gives -1 and is not.
            return Array.IndexOf(_includedMachines, machineId) > -1;
        }
    }
}
