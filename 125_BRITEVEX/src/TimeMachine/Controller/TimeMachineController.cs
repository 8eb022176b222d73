/*
 * Runs the time-machine feature as an event-bus-driven UI controller. An InitTimeMachine event
 * loads assets, builds a TimeMachineStateProvider for the machine and hooks its timer so that
 * ticks and elapsed refreshes are republished on the bus. A ShowTimeMachine event opens a popup,
 * but only after init has loaded the assets and a top-panel view context has arrived. The popup's
 * Opened and Closed handlers attach and detach the timer feeds to its controls. The async void
 * handlers check that the controller is still alive after each await before they touch the popup
 * or publish.
 */
using System;
using System.Collections.Generic;
using Core;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext; // DisposeAll
using Monosyne.Scene.V3;
using Nito.AsyncEx;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.Utils;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.TimeMachine.Api;
using BRITEVEX.TimeMachine.Service;
using BRITEVEX.TimeMachine.UI;
using BRITEVEX.TimeMachine.Timer.Contracts;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Contracts.Property; // AsyncSemaphore.WaitEx
using XLog;
using SF.Common;

namespace BRITEVEX.TimeMachine.Controller
{
    public class TimeMachineController : UIControllerWithResultBase<Unit>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(TimeMachineController));
        private readonly IEventBusService _eventBusService;
        private readonly ITimeMachineService _timeMachineService;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly TimeMachineStateProvider.Factory _timeMachineFactory;
        /// <summary>
        /// Every subscription handle taken in OnInitialize is kept here so that OnDispose can
        /// release them all at once.
        /// </summary>
        private readonly IList<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// A count of 1 makes InternalShowPopup calls run one at a time, so a second show request
        /// waits until the first one's popup has finished showing.
        /// </summary>
        private readonly AsyncSemaphore _showPopupSemaphore = new AsyncSemaphore(1);

        /// <summary>
        /// Holds the result of the asset request in InitFeature; while it is false,
        /// InternalShowPopup returns without showing anything.
        /// </summary>
        private bool _resourcesLoaded;
        private TimeMachinePopup _popup;
        /// <summary>
        /// Becomes true on the first TopPanelViewContextUpdated received while the controller is
        /// alive; popups are not shown before then.
        /// </summary>
        private bool _contextReady;
        private TimeMachineStateProvider _timeMachine;

        public TimeMachineController(UIFactory uiFactory, IOverlayFactory overlayFactory, IEventBusService eventBusService, ITimeMachineService timeMachineService, IRemoteAssetsHandler assetsHandler, TimeMachineStateProvider.Factory timeMachineFactory)
            : base(uiFactory, overlayFactory)
        {
            _eventBusService = eventBusService;
            _timeMachineService = timeMachineService;
            _assetsHandler = assetsHandler;
            _timeMachineFactory = timeMachineFactory;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.Subscribe<TimeMachineInputModel>("BRITEVEX.TimeMachine", "InitTimeMachine", InitFeature));
            _subscriptions.Add(_eventBusService.Subscribe<TimeMachineInputModel>("BRITEVEX.TimeMachine", "ShowTimeMachine", InternalShowPopup));
            _subscriptions.Add(_eventBusService.Subscribe<int>("BRITEVEX.TimeMachine", "GetState", OnGetTimeMachineState));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", OnSlotDisposed));
            _subscriptions.Add(_eventBusService.Subscribe<IViewContext>("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", OnContextUpdated));
            _subscriptions.Add(_eventBusService.Subscribe<TimeMachinePaymentInfo>("BRITEVEX.TimeMachine", "TimeMachineCancelPayment", OnCancelPayment));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.TimeMachine", "ServiceUnavailable", OnServiceUnavailable));
        }

        protected override void OnStart() { }

        protected override void OnStop() { }

        protected override void OnDispose()
        {
            // The null-conditional covers a controller disposed before InitFeature ever created a
            // provider.
            _timeMachine?.Dispose();
            _subscriptions.DisposeAll();
        }

        private void OnServiceUnavailable()
        {
            if (PopupIsOpened)
            {
                // This closes the popup through its own DoClose, which raises Closed and runs the
                // normal teardown in OnTimeMachineClosed.
                _popup.DoClose(Unit.Nothing);
            }
        }

        private async void OnCancelPayment(TimeMachinePaymentInfo timeMachinePaymentInfo)
        {
            await _timeMachineService.CancelPayment(timeMachinePaymentInfo);
        }

        private void OnSlotDisposed()
        {
            // The tick and elapsed handlers are detached before disposing, so the stopped timer no
            // longer calls back into this controller.
            if (_timeMachine != null)
            {
                _timeMachine.Timer.Tick -= OnTimerTick;
                _timeMachine.Timer.Elapsed -= OnTimerElapsed;
                _timeMachine.Dispose();
            }
        }

        private void OnTimerTick(TimeSpan time)
        {
            _eventBusService.Publish("BRITEVEX.TimeMachine", "TimerTick", time);
        }

        private async void OnGetTimeMachineState(int machineId)
        {
            // _timeMachine is used without a null check, so InitFeature must already have run; the
            // SlotActivities trigger makes the provider leave the battery delta and its baseline
            // untouched.
            var model = await _timeMachine.GetTimeMachineState(TriggerType.SlotActivities);

            if (IsNotControllerAlive)
                return;

            _eventBusService.Publish("BRITEVEX.TimeMachine", "PublishState", model);
        }

        private bool IsNotControllerAlive
        {
            get
            {
                // A true result means the caller should abort; the warning is logged every time a
                // handler stops here.
                if (!IsControllerAlive)
                {
                    Log.Warn("Controller " + nameof(TimeMachineController) + " is not alive.");
                    return true;
                }
                return false;
            }
        }

        private bool IsNotViewContextAlive
        {
            get
            {
                if (!ViewContext.IsAlive)
                {
                    Log.Warn("ViewContext " + nameof(TimeMachineController) + " is not alive.");
                    return true;
                }
                return false;
            }
        }

        private async void OnTimeMachineClosed(OperationResult<Unit> result)
        {
            // This reverses OnTimeMachineOpened and must run before _popup is cleared, because the
            // handlers being removed belong to the popup's controls.
            _timeMachine.Timer.Tick -= _popup.TimerControl.UpdateTime;
            _timeMachine.Timer.Tick -= _popup.AnimationTimeController.UpdateTime;

            _popup.Opened -= OnTimeMachineOpened;
            _popup.Closed -= OnTimeMachineClosed;
            _popup.TimeTravelClick -= OnTimeTravelClick;
            _popup = null;
            
            // The state is fetched again with the last stored trigger type, which may include
            // TimeTravel, so listeners of TimeMachineClosed get the state after the popup closed.
            var model = await _timeMachine.GetTimeMachineState(_timeMachine.TriggerType);
            _eventBusService.Publish("BRITEVEX.TimeMachine", "TimeMachineClosed", model);
        }

        private void OnTimeMachineOpened()
        {
            // Timer ticks feed the popup's time display and animation only while it is open;
            // OnTimeMachineClosed removes both.
            _timeMachine.Timer.Tick += _popup.TimerControl.UpdateTime;
            _timeMachine.Timer.Tick += _popup.AnimationTimeController.UpdateTime;
            _eventBusService.PublishSimple("BRITEVEX.TimeMachine", "TimeMachineOpened");
        }

        private async void InitFeature(TimeMachineInputModel initModel)
        {
            if (IsNotControllerAlive)
                return;


            // For example, a ResourceId of 3 gives the asset tag "time_machine_3".
            var resourceTag = $"time_machine_{initModel.ResourceId}";
            _resourcesLoaded = await _assetsHandler.RequestAndWait(resourceTag, DisposeToken);

            // A failed load is only logged: initialization still continues, but the false flag
            // keeps InternalShowPopup from ever showing the popup.
            if (!_resourcesLoaded)
            {
                Log.Error("Time Machine assets are not loaded, resource name = " + resourceTag);
            }

            _timeMachine = _timeMachineFactory(initModel.MachineId);
            // The Init trigger makes the provider record this model's battery progress as the
            // baseline for later deltas.
            var model = await _timeMachine.GetTimeMachineState(TriggerType.Init);
            _timeMachine.Initialize(model);

            if (IsNotControllerAlive)
                return;

            _timeMachine.Timer.Tick += OnTimerTick;
            _timeMachine.Timer.Elapsed += OnTimerElapsed;

            _eventBusService.Publish("BRITEVEX.TimeMachine", "Initialized", model);

            Log.Info("Module TimeMachine initialized.");
        }

        private async void OnTimerElapsed()
        {
            // TriggerType is combined with |, as a set of flags; while the popup is open the
            // current trigger keeps its bits and gains Refresh, and otherwise Refresh is used
            // alone.
            var model = await _timeMachine.GetTimeMachineState(PopupIsOpened? _timeMachine.TriggerType | TriggerType.Refresh : TriggerType.Refresh);

            if (IsNotControllerAlive)
                return;

            // The elapsed timer does not by itself mean the time is up; the refreshed model
            // decides whether the battery is updated and TimerElapsed is published.
            if (IsReallyTimerElapsed(model))
            {
                if (PopupIsOpened)
                {
                    await _popup.UpdateBatteryState(model);

                    if (IsNotControllerAlive)
                        return;
                }

                _eventBusService.Publish("BRITEVEX.TimeMachine", "TimerElapsed", model);
            }

            // The timer is restarted only for a valid model, so an invalid state ends the refresh
            // cycle until something else starts the timer again.
            if (model.IsValid)
                _timeMachine.Timer.Start();
        }

        /// <summary>
        /// _popup is set to null in OnTimeMachineClosed, and the disposed check covers a popup that
        /// has gone away without that handler having run yet.
        /// </summary>
        private bool PopupIsOpened => _popup != null && !_popup.IsDisposed;

        private static bool IsReallyTimerElapsed(TimeMachineModel model)
        {
            // TimerCurrent in milliseconds must exceed half of TimerInterval: with an interval of
            // 60000, a current of 40000 counts as elapsed and a current of 20000 does not.
            return model.TimerCurrent.TotalMilliseconds > (model.TimerInterval / 2.0);
        }

        private async void InternalShowPopup(TimeMachineInputModel showModel)
        {
            // WaitEx gives a disposable, so the semaphore is released on every early return as
            // well as after the popup has been shown.
            using (await _showPopupSemaphore.WaitEx())
            {
                if (IsNotControllerAlive || IsNotViewContextAlive)
                    return;

                if (!_resourcesLoaded)
                    return;

                if (!_contextReady)
                    return;

                var model = await _timeMachine.GetTimeMachineState(showModel.TriggerType);

                // The checks run again because the controller or its view context can die while
                // the state request is awaited.
                if (IsNotControllerAlive || IsNotViewContextAlive)
                    return;

                _popup = UIFactory.Create<TimeMachinePopup, SceneResourcePathPatternAttribute>(true, showModel.ResourceId);
                _popup.SetData(model);
                _popup.SetTriggerType(showModel.TriggerType);
                // The handlers are attached before ShowPopup runs, so the Opened event from
                // showing is not missed.
                _popup.Opened += OnTimeMachineOpened;
                _popup.Closed += OnTimeMachineClosed;
                _popup.TimeTravelClick += OnTimeTravelClick;
                _eventBusService.Publish("BRITEVEX.TimeMachine", "TimeMachineOpening", model);

                await this.ShowPopup(_popup, null, SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior());
            }
        }

        private async void OnTimeTravelClick()
        {
            // A reward that IsInsignificant judges negligible at a tolerance of 0.01 ends the
            // handler, with no TimeTravel flag, animation or Rewarded event.
            var rewardModel = await _timeMachineService.Reward(_timeMachine.MachineId);

            if (IsNotControllerAlive || rewardModel.RewardValue.IsInsignificant(0.01))
                return;

            // The TimeTravel bit stays in the stored trigger type, so the state request made when
            // the popup closes carries it.
            _timeMachine.TriggerType |= TriggerType.TimeTravel;
            if (PopupIsOpened)
                await _popup.TimeTravel();

            if (IsNotControllerAlive)
                return;

            _eventBusService.Publish("BRITEVEX.TimeMachine", "Rewarded", rewardModel);
        }

        private void OnContextUpdated(IViewContext context)
        {
            if (IsNotControllerAlive)
                return;

            // Marking the context ready is what allows InternalShowPopup to proceed.
            _contextReady = true;
            SetViewContext(context);
        }
    }
}
