/*
 * Runs at most one MfeFlowController at a time and starts it from three sources: socket messages
 * on the "MFE" channel, "UserBonusMfeSlotSkuStartCollecting" requests and "MfeSlotTryStart"
 * requests. The _mfeFlowController field is the single-flow guard. A socket message is queued
 * instead of run when a flow is active, when the app is in the background, or when its status is
 * LAUNCHED. Queued messages are replayed one at a time on view-context changes or claimed by
 * machine id in a try-start request. When the flow publishes "MfeSlotFlowCompleted" or
 * "FlowInterrupted", CompleteFlow removes the children and answers any waiting request with
 * canCollect.
 */
using System;
using Autofac;
using System.Collections.Generic;
using XLog;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Request.Subscribe;
using Monosyne.Ext;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using EventBus.Events.Data;
using EventBus.Request.Respond;
using Messaging;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using SF.Common.GameState;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Messaging;
using BRITEVEX.MfeSlot.API;
using BRITEVEX.MfeSlot.Contracts;
using BRITEVEX.MfeSlot.Dto;
using BRITEVEX.MfeSlot.Util;

namespace BRITEVEX.MfeSlot.Controllers
{
    public class MfeSlotRootController : ControllerWithResultBase
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(MfeSlotRootController));
        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly IControllerFactory _controllerFactory;
        /// <summary>
        /// Holds every bus and messenger subscription so OnDispose can release them together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;
        private readonly IEventBusService _eventBusService;
        private readonly IObservableViewContext _observableViewContext;
        /// <summary>
        /// First-in first-out store of socket messages not run on arrival, drained by
        /// RestoreMfeFlow from the head or by machine id in TryGetMfeSlotSocketDtoByMachineId.
        /// </summary>
        private readonly Queue<MfeSlotSocketDto> _messageQueue;

        /// <summary>
        /// Answer still owed to a request handler; null when the running flow came from a socket
        /// message or a replay.
        /// </summary>
        private TaskCompletionSource<UserBonusMfeSlotSkuStartCollecting> _userCollectedSkuTask;
        /// <summary>
        /// Non-null exactly while a flow is running; cleared in DisposeMfeFlow.
        /// </summary>
        private MfeFlowController _mfeFlowController;

        /// <summary>
        /// Non-null only while OnTryStartMFESlot is waiting for a message; OnDirectMessageReceived
        /// completes it to end that wait early.
        /// </summary>
        private TaskCompletionSource<bool> _externalStartMFESlotTaskSource;
        private readonly IOverlayFactory _loadingOverlayFactory;
        
        public MfeSlotRootController(ISlotomaniaMessagingService messagingService, IControllerFactory controllerFactory,
            IEventBusService eventBusService, IObservableViewContext observableViewContext, 
            IOverlayFactory loadingOverlayFactory)
        {
            _messagingService = messagingService;
            _controllerFactory = controllerFactory;
            _eventBusService = eventBusService;
            _observableViewContext = observableViewContext;
            _loadingOverlayFactory = loadingOverlayFactory;
            _subscriptions = new List<IDisposable>();
            _messageQueue = new Queue<MfeSlotSocketDto>();
        }

        protected override void OnInitialize()
        {
            InitSubscriptions();
        }
        
        private void CompleteFlow(bool isFlowInterrupted)
        {
            // Children are removed before the answer is set. Nulling the source afterwards stops a
            // second completion from calling SetResult again, which would throw
            // InvalidOperationException.
            DisposeMfeFlow();
            if (_userCollectedSkuTask != null)
            {
                // A finished flow answers canCollect true, and an interrupted one answers false.
                _userCollectedSkuTask.SetResult(new UserBonusMfeSlotSkuStartCollecting
                {
                    canCollect = !isFlowInterrupted
                });
                _userCollectedSkuTask = null;
            }
        }

        private void OnFlowInterrupted()
        {
            CompleteFlow(isFlowInterrupted: true);
        }

        private void OnRunFlowFinished()
        {
            CompleteFlow(isFlowInterrupted: false);
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // This event handler is not held in _subscriptions, so it is removed separately.
            _observableViewContext.ViewContextChanged -= RestoreMfeFlow;
            _subscriptions.DisposeAll();
            DisposeMfeFlow();
        }
        
        private void DisposeMfeFlow()
        {
            Logger.Debug("DisposeMfeFlow");
            
            // Iterates a snapshot so that removing controllers does not alter the collection being
            // enumerated.
            foreach (var controllerBase in _childControllers.ToArray())
            {
                RemoveController(controllerBase);
            }
            
            _mfeFlowController = null;
        }

        /// <summary>
        /// The event handler and both simple subscriptions are registered at once. The two request
        /// subscriptions are added only after the messenger Subscribe call completes.
        /// </summary>
        private async void InitSubscriptions()
        {
            _observableViewContext.ViewContextChanged += RestoreMfeFlow;
            _subscriptions.Add(_eventBusService.SubscribeSimple("MfeSlotFlow",
                "MfeSlotFlowCompleted", OnRunFlowFinished));
            _subscriptions.Add(_eventBusService.SubscribeSimple("MfeSlotFlow", "FlowInterrupted",
                OnFlowInterrupted));
            var subscribe = await _messagingService.Messenger.Subscribe<MfeSlotSocketDto>("MFE", OnDirectMessageReceived);
            _subscriptions.Add(subscribe);
            
            _subscriptions.Add(_eventBusService.SubscribeRequest<MfeMachineSkuData, UserBonusMfeSlotSkuStartCollecting>(
                "BRITEVEX.MfeSlot", "UserBonusMfeSlotSkuStartCollecting",
                CollectFromGcp));

            _subscriptions.Add(_eventBusService.SubscribeRequest<MfeSlotTryStart, UnitSerializable>(
                "BRITEVEX.MfeSlot", "MfeSlotTryStart",
                OnTryStartMFESlot));
        }

        private void RestoreMfeFlow()
        {
            if (IsFlowAlreadyStarted())
            {
                Logger.Debug("Restore is ignored because flow already started");
                return;
            }

            // Replays a message only when the app is not in the background and the view context
            // can show. Each context change dequeues one message, launched as MfeSlotPush.
            if (_observableViewContext.ViewContextApplicationState != ApplicationState.EnteredBackground &&
                _observableViewContext.CanViewContextShow &&
                _messageQueue.Count > 0)
            {
                var mfeKey = _messageQueue.Dequeue();
                RunMfeFlow(mfeKey, isCollectedFromGcp: false, launchSource: GameLaunchSource.MfeSlotPush);
            }
        }

        private bool IsFlowAlreadyStarted()
        {
            return _mfeFlowController != null;
        }

        /// <summary>
        /// Event that came from Slotomania when it needs to start MFE flow. For example from push notification, so,
        /// asynchronous flow
        /// </summary>
        private async Task<UnitSerializable> OnTryStartMFESlot(MfeSlotTryStart eventArgs, CancellationTokenSource cancellationTokenSource)
        {
            MfeSlotSocketDto data;
            // The view context stays locked and the loading overlay stays up during the lookup and
            // the wait; both are released before the flow starts.
            using (var lockedContext = await ViewContext.Lock())
            {
                using (_loadingOverlayFactory.Show(lockedContext))
                {
                    
                    data = TryGetMfeSlotSocketDtoByMachineId(eventArgs.machineId);
                    if (data == null)
                    {   // In case when we don't have notification at the moment wait a while for it.
                        _externalStartMFESlotTaskSource = new TaskCompletionSource<bool>();
                        // Waits up to 10000 ms, or until any socket message is queued. The lookup
                        // that follows can still return null if that message was for another
                        // machine.
                        await Task.WhenAny(Task.Delay(10000), _externalStartMFESlotTaskSource.Task);
                        _externalStartMFESlotTaskSource = null;
                        data = TryGetMfeSlotSocketDtoByMachineId(eventArgs.machineId);
                    }
                }
            }
            // With null data no flow starts; the request is answered with UnitSerializable either
            // way.
            TryStartMFESlot(eventArgs, data, cancellationTokenSource);
            return new UnitSerializable();
        }

        private MfeSlotSocketDto TryGetMfeSlotSocketDtoByMachineId(int machineId)
        {
            // The first queued message for this machine is taken out; the others keep their order.
            var match = _messageQueue.FirstOrDefault(m => m.MachineId == machineId);
            if (match != null)
            {
                // Example: queue [A(5), B(7), C(5)] with machineId 5 returns A and leaves [B, C].
                // ReferenceEquals removes only that instance, even when C has equal contents.
                var rest = _messageQueue.Where(m => !ReferenceEquals(m, match)).ToList();
                _messageQueue.Clear();
                rest.ForEach(_messageQueue.Enqueue);
                return match;
            }

            return null;
        }

        private Task<UserBonusMfeSlotSkuStartCollecting> TryStartMFESlot(MfeSlotTryStart eventArgs,
            MfeSlotSocketDto data, CancellationTokenSource cancellationTokenSource)
        {
            // A running flow or a missing message answers canCollect false at once, without
            // touching _userCollectedSkuTask.
            if (IsFlowAlreadyStarted() || data == null)
            {
                return Task.FromResult(new UserBonusMfeSlotSkuStartCollecting {canCollect = false});
            }

            _userCollectedSkuTask = new TaskCompletionSource<UserBonusMfeSlotSkuStartCollecting>();
            RunMfeFlow(data, isCollectedFromGcp: false, (GameLaunchSource) eventArgs.launchSource,  
                eventArgs.launchSourceAdditionalId);
            
            return _userCollectedSkuTask.Task;
        }

        /// <summary>
        /// Run MFE flow as response to synchronous request from GCP
        /// </summary>
        private Task<UserBonusMfeSlotSkuStartCollecting> CollectFromGcp(MfeMachineSkuData eventArgs, CancellationTokenSource cancellationTokenSource)
        {
            if (IsFlowAlreadyStarted())
            {
                return Task.FromResult(new UserBonusMfeSlotSkuStartCollecting {canCollect = false});
            }

            // The DTO carries only MachineId; every other field keeps its default.
            RunMfeFlow(new MfeSlotSocketDto {MachineId = eventArgs.machineId}, isCollectedFromGcp: true, 
                launchSource: GameLaunchSource.MfeSlotFromApiBonus);
            _userCollectedSkuTask = new TaskCompletionSource<UserBonusMfeSlotSkuStartCollecting>();
            return _userCollectedSkuTask.Task;
        }
        
        /// <summary>
        /// Run MFE flow as response to asynchronous request from GCP
        /// </summary>
        private Task OnDirectMessageReceived(Message<MfeSlotSocketDto> message)
        {
            // Rejects payloads missing Guid, SlotStatus or FeatureType, or with MachineId 0 or
            // below. Such a message is logged and not queued.
            if (!ValidateMessage(message))
            {
                Logger.Error("Invalid socket message received.");
                return TaskUtils.CompletedTask;
            }

            var isFlowAlreadyStarted = IsFlowAlreadyStarted();
            Logger.Debug($"OnDirectMessageReceived. ApplicationState = {_observableViewContext.ViewContextApplicationState}, " +
                $"SlotStatus = {message.Payload.SlotStatus}, IsFlowAlreadyStarted = {isFlowAlreadyStarted}");
            
            // SlotStatus is a string, so it is compared with the enum member's name "LAUNCHED".
            if (isFlowAlreadyStarted || _observableViewContext.ViewContextApplicationState == ApplicationState.EnteredBackground ||
                message.Payload.SlotStatus == MfeSlotStatus.LAUNCHED.ToString())
            {
                Logger.Debug("Message saved to queue");
                _messageQueue.Enqueue(message.Payload);

                // Let's notify that someone waiting for it
                if (_externalStartMFESlotTaskSource != null && !_externalStartMFESlotTaskSource.Task.IsCompleted)
                {
                    _externalStartMFESlotTaskSource.SetResult(true);
                }

                return TaskUtils.CompletedTask;
            }

            // No request is waiting for this flow, so CompleteFlow will only remove its
            // controllers.
            RunMfeFlow(message.Payload, isCollectedFromGcp: false, launchSource: GameLaunchSource.Push);
            return TaskUtils.CompletedTask;
        }

        private void RunMfeFlow(MfeSlotSocketDto data, bool isCollectedFromGcp, GameLaunchSource launchSource, 
            string launchSourceAdditionalId = "")
        {
            Logger.Debug(isCollectedFromGcp? "Run mfe flow from GCP" : $"Run mfe flow for {data.Guid}");

            // Every caller except OnDirectMessageReceived's immediate path has already checked
            // this; the check here keeps one flow at a time for all callers.
            if (IsFlowAlreadyStarted())
            {
                Logger.Error("Run mfe flow is ignored because flow already started");
                return;
            }

            // The flow is built in this controller's ViewContext and added as a child, so
            // DisposeMfeFlow removes it.
            _mfeFlowController = _controllerFactory.CreateEx<MfeFlowController>()
                .Set(c =>
                    {
                        c.InitData(data, isCollectedFromGcp, launchSource, launchSourceAdditionalId);
                    }
                ).WithContext(ViewContext)
                .Build();
            AddController(_mfeFlowController);
        }

        private bool ValidateMessage(Message<MfeSlotSocketDto> message)
        {
            // All four conditions must hold; for example, MachineId 0 fails even when every string
            // is present.
            return message.Payload.Guid != null 
                && message.Payload.MachineId > 0 
                && message.Payload.SlotStatus != null
                && message.Payload.FeatureType != null;
        }
    }
}
