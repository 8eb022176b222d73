/*
 * Runs the slot side of the time machine. Early initialization asks the BRITEVEX.TimeMachine
 * service to set up for the machine, and a SlotStateInitEvent then finds the button, timer and
 * battery nodes and subscribes to the service's state, tick, close, reward, elapsed and
 * unavailable topics. State and tick messages redraw the timer and battery, a reward is credited
 * to the balance and shown in a popup, and an unavailable service produces an error popup followed
 * by an OpenArenaEvent. Opening the machine disables the button, and only the TimeMachineClosed
 * message enables it again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine.BaseGame;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.Machines.EventBus;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;
using BRITEVEX.TimeMachine.Api;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.TimeMachine
{
    /// <summary>
    /// Shows the time machine button, countdown and battery gauge, and forwards open, cancel and
    /// reward actions to the BRITEVEX.TimeMachine event-bus service.
    /// </summary>
    public class TimeMachineComponent : SlotComponentBase, ITimeMachineSlotComponent, Components.EarlyInitialization.IEarlyInitialization
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(TimeMachineComponent));
        private readonly SF.Common.View.UIFactory _uiFactory;
        private readonly SF.Common.View.IOverlayFactory _overlayFactory;
        private readonly IBalanceProvider _balanceProvider;
        private readonly global::EventBus.IEventBusService _eventBusService;
        /// <summary>
        /// Holds the bus subscriptions made in InitializeComponents, and they are disposed together
        /// in OnDispose.
        /// </summary>
        private readonly IList<IDisposable> _subscriptions = new List<IDisposable>();
        private ButtonNode _timeMachineButton;
        private BitmapTextNode _timeMachineTimerNode;
        /// <summary>
        /// The three node ids are looked up by breadth-first search in the root scene, so renamed
        /// scene nodes leave the matching field null and the update is skipped.
        /// </summary>
        public string TimeMachineButtonId = "btn_time_to_travel";
        public string TimeMachineTimerId = "timer";
        public string TimeMachineBatteryId = "progress_bar_battery";
        /// <summary>
        /// This is a TimeSpan custom format with escaped colons, so 1 h 5 min 9 s prints as
        /// "01:05:09". hh is the hours component (0–23), so whole days do not appear.
        /// </summary>
        public string TimerFormat = @"hh\:mm\:ss";
        /// <summary>
        /// Sent inside each TimeMachineInputModel together with the game or machine id and the
        /// trigger type.
        /// </summary>
        public int ModuleResourceId;
        private ProgressBarNode _timeMachineBattery;

        public TimeMachineComponent(SF.Common.View.UIFactory uiFactory, SF.Common.View.IOverlayFactory overlayFactory,
                                    IBalanceProvider balanceProvider, global::EventBus.IEventBusService eventBusService)
        {
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
            _balanceProvider = balanceProvider;
            _eventBusService = eventBusService;
        }

        /// <summary>
        /// Sends InitTimeMachine with the given machineId and waits for the "Initialized" reply,
        /// with TimeMachineModel.Empty as the default result. The returned model is discarded,
        /// because only completion matters here.
        /// </summary>
        async Task BRITEVEX.Machines.Slots.Components.EarlyInitialization.IEarlyInitialization.Initialize(int machineId, CancellationToken token)
        {
            await _eventBusService.RequestWithResult<TimeMachineInputModel, TimeMachineModel>(
                "BRITEVEX.TimeMachine",
                "InitTimeMachine",
                "Initialized",
                new TimeMachineInputModel(machineId, ModuleResourceId, TriggerType.ModuleExecute), TimeMachineModel.Empty, token);
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, TimeMachineConstants.OpenTimeMachine))
            {
                // The event's data may carry a TriggerType. When the data or its wrapper is
                // missing, the open is treated as Manual.
                var type = SimpleEventWithId.GetData<EventData<TriggerType>>(e)?.Value ?? TriggerType.Manual;
                OpenTimeMachine(type);
            }

            // The scene lookups and subscriptions wait for this event rather than start, and the
            // event still goes on to the base handler.
            if (e is SlotStateInitEvent)
            {
                InitializeComponents();
            }

            return base.HandleEvent(e);
        }
        

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            Log.Info($"{nameof(TimeMachineComponent)} disposed");
            base.OnDispose();
        }

        private void UpdateTimerControl(TimeSpan time)
        {
            // Tick messages can arrive before the timer node exists or is initialized, so they are
            // dropped until then.
            if (IsInitialized(_timeMachineTimerNode))
            {
                _timeMachineTimerNode.ChangeText(time.ToString(TimerFormat));
            }
        }

        private void InitializeComponents()
        {
            _timeMachineButton = GameEnvironment.RootScene.BfSearch<ButtonNode>(TimeMachineButtonId);
            _timeMachineTimerNode = GameEnvironment.RootScene.BfSearch<BitmapTextNode>(TimeMachineTimerId);
            _timeMachineBattery = GameEnvironment.RootScene.BfSearch<ProgressBarNode>(TimeMachineBatteryId);

            if (IsInitialized(_timeMachineButton))
            {
                // The click handler is attached directly to the button and is not tracked in
                // _subscriptions.
                _timeMachineButton.Clicked += OnShowButtonClick;
            }

            _subscriptions.Add(_eventBusService.Subscribe<TimeMachineModel>(
                                   "BRITEVEX.TimeMachine",
                                   "PublishState",
                                   UpdateTimeMachineState));
            
            _subscriptions.Add(_eventBusService.Subscribe<TimeMachineModel>(
                                   "BRITEVEX.TimeMachine",
                                   "TimeMachineClosed",
                                   OnClosedTimeMachine));
            
            _subscriptions.Add(_eventBusService.Subscribe<TimeSpan>(
                                   "BRITEVEX.TimeMachine",
                                   "TimerTick",
                                   OnTimerTick));
            
            _subscriptions.Add(_eventBusService.Subscribe<TimeMachineRewardModel>(
                             "BRITEVEX.TimeMachine",
                             "Rewarded",
                             OnTimeTravelRewarded));
            
            _subscriptions.Add(_eventBusService.Subscribe<TimeMachineModel>(
                                   "BRITEVEX.TimeMachine",
                                   "TimerElapsed",
                                   OnTimeElapsed));
            
            _subscriptions.Add(_eventBusService.SubscribeSimple(
                                   "BRITEVEX.TimeMachine",
                                   "ServiceUnavailable",
                                   ShowErrorPopup));
            
            Log.Info($"{nameof(InitializeComponents)} executed.");
        }

        private void OnTimeElapsed(TimeMachineModel model)
        {
            UpdateTimeMachineState(model);
        }

        /// <summary>
        /// Requests GetState for this GameId and takes the reply from the PublishState topic, with
        /// the request ending on StopToken.
        /// </summary>
        public Task<TimeMachineModel> GetTimeMachineState()
        {
            return _eventBusService.RequestWithResult<int, TimeMachineModel>("BRITEVEX.TimeMachine",
                                                                             "GetState",
                                                                             "PublishState",
                                                                             GameId,
                                                                             TimeMachineModel.Empty, StopToken);
        }

        /// <summary>
        /// A one-way publish that does not wait for any acknowledgement.
        /// </summary>
        public void CancelPayment(TimeMachinePaymentInfo paymentInfo)
        {
            _eventBusService.Publish("BRITEVEX.TimeMachine", "TimeMachineCancelPayment",
                                 paymentInfo);
        }

        private void OnTimeTravelRewarded(TimeMachineRewardModel model)
        {
            var rewardValue = model.RewardValue;
            // Zero or negative rewards are ignored: no balance change and no popup.
            if (rewardValue > 0)
            {
                var balance = _balanceProvider.Balance;
                // With a real balance of 1000 and a reward of 50, this sets 1050 silently and then
                // calls DecreaseDelta(50) with the same amount before the rewarded popup is
                // dispatched.
                balance.SetRealBalanceSilent(balance.RealBalance + rewardValue, rewardValue);
                balance.DecreaseDelta(rewardValue);

                var rewardedPopupInfo = new TimeMachineRewardedPopupInfo(rewardValue);
                GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId(TimeMachineConstants.ShowRewardedPopupEventId,
                                                                                   new WaitActionAndData(rewardedPopupInfo, new WaitAction())));
            }
        }

        private void OnTimerTick(TimeSpan time)
        {
            UpdateTimerControl(time);
        }

        private void UpdateTimeMachineState(TimeMachineModel model)
        {
            UpdateTimer(model);
            UpdateBattery(model);
        }

        private void UpdateBattery(TimeMachineModel model)
        {
            if (IsInitialized(_timeMachineBattery))
            {
                // Passes 0, the model's BatteryProgress and its BatterySize to the gauge, and does
                // nothing if the battery node was not found.
                _timeMachineBattery.Numeric.SetValues(0, model.BatteryProgress, model.BatterySize);
            }
        }

        private void UpdateTimer(TimeMachineModel model)
        {
            UpdateTimerControl(model.TimerCurrent);
        }

        /// <summary>
        /// BfSearch can return null for a missing node, and a found node can still be
        /// uninitialized. Every UI update passes through this check.
        /// </summary>
        private static bool IsInitialized(AbstractNode node)
        {
            return node != null && node.IsInitialized;
        }

        private void OnClosedTimeMachine(TimeMachineModel model)
        {
            UpdateTimeMachineState(model);
            if (IsInitialized(_timeMachineButton))
            {
                // Re-enabling happens only here, so the button stays disabled from an open until
                // the service reports the close.
                _timeMachineButton.Disabled = false;
            }
        }

        private void OnShowButtonClick()
        {
            OpenTimeMachine(TriggerType.Manual);
        }

        /// <summary>
        /// Fire-and-forget open: it publishes ShowTimeMachine and returns at once. Use
        /// OpenTimeMachineWithResult to wait for the service.
        /// </summary>
        public void OpenTimeMachine(TriggerType triggerType)
        {
            if (IsInitialized(_timeMachineButton))
            {
                _timeMachineButton.Disabled = true;
            }

            _eventBusService.Publish("BRITEVEX.TimeMachine", "ShowTimeMachine",
                                 new TimeMachineInputModel(GameId, ModuleResourceId, triggerType));
        }
        
        /// <summary>
        /// Publishes the same ShowTimeMachine request but waits for the TimeMachineOpening reply,
        /// with TimeMachineModel.Empty as the default and StopToken ending the wait.
        /// </summary>
        public Task<TimeMachineModel> OpenTimeMachineWithResult(TriggerType triggerType)
        {
            if (IsInitialized(_timeMachineButton))
            {
                _timeMachineButton.Disabled = true;
            }

            return _eventBusService.RequestWithResult<TimeMachineInputModel, TimeMachineModel>(
                "BRITEVEX.TimeMachine",
                "ShowTimeMachine",
                "TimeMachineOpening",
                new TimeMachineInputModel(GameId, ModuleResourceId, triggerType),
                TimeMachineModel.Empty, StopToken);
        }

        /// <summary>
        /// Called when the service reports it is unavailable. Once the awaited popup task
        /// completes, OpenArenaEvent is bubbled up.
        /// </summary>
        private async void ShowErrorPopup()
        {
            await this.CreateAndShowPopup(_overlayFactory,
                () => _uiFactory
                     .CreateAndInitialize<CommonViews.Popups.SmallGenericPopup>()
                     .WithOneButton(TextResources.AppResources.Popups_btnName_Ok)
                    .WithOneLineTitle(TextResources.AppResources.Popups_title_OopsWithDots, TextResources.AppResources.SomethingWentWrong));
            DispatchBubblingEvent(OpenArenaEvent.Default);
        }
    }
}
