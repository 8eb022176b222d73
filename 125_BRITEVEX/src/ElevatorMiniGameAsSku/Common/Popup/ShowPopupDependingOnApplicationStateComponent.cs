/*
 * Shows a popup only when the app is in a state that allows it. In the lobby it tries to show it
 * at once. In a slot it waits on the event bus until a slot-activity update reports no activity.
 * TryShowPopup stores the popup, stop token and view context in fields that the bus callback and
 * the view-context-changed handler reuse, so a change of view context reruns the whole decision.
 * Once ShowPopup runs, it ends the attempt through Unsubscribe, which drops the bus subscription,
 * detaches the handler and releases the waiting in-slot call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using Monosyne.Ext;
using Nito.AsyncEx;
using SF.Common.GameState;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.EventBusExtensions.Slots;

namespace BRITEVEX.ElevatorMiniGameAsSku.Common.Popup
{
    public class ShowPopupDependingOnApplicationStateComponent<T> : IDisposable
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ShowPopupDependingOnApplicationStateComponent");

        private readonly IObservableViewContext _observableViewContext;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        /// <summary>
        /// Only Unsubscribe completes this source, and it is never replaced, so once it is set any
        /// later in-slot wait returns at once.
        /// </summary>
        private readonly TaskCompletionSource _showPopupInsideMachineSource =  new TaskCompletionSource();
        
        private IDisposable _subscription;
        private PopupV3<T> _popup;
        private CancellationToken _stopToken;
        private IViewContext _viewContext;

        public ShowPopupDependingOnApplicationStateComponent(IObservableViewContext observableViewContext, 
            IEventBusSubscriber eventBusSubscriber)
        {
            _observableViewContext = observableViewContext;
            _eventBusSubscriber = eventBusSubscriber;
        }

        public async Task TryShowPopup(PopupV3<T> popup, CancellationToken stopToken, IViewContext viewContext)
        {
            _popup = popup;
            _stopToken = stopToken;
            _viewContext = viewContext ?? _observableViewContext.ViewContext;

            AddViewContextChangedSubscribers();
            
            // Outside InSlot nothing waits: TryShowPopupOutsideMachine shows the popup only in
            // Lobby, and in any other state the only retry is a later view-context change.
            if (_observableViewContext.ViewContextApplicationState == ApplicationState.InSlot)
            {
                // Any earlier slot subscription is dropped before the new one is made, so only one
                // bus callback is live.
                _subscription.DisposeIfNotNull();
                _subscription = _eventBusSubscriber.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", TryShowPopupInsideMachine);
                // Returns only when Unsubscribe sets the source: after ShowPopup ran or skipped
                // the popup, or after the component was disposed.
                await _showPopupInsideMachineSource.Task;
            }
            else
                await TryShowPopupOutsideMachine();
        }

        private void AddViewContextChangedSubscribers()
        {
            // Removing before adding keeps one handler when TryShowPopup is entered again from
            // OnViewContextChanged.
            _observableViewContext.ViewContextChanged -= OnViewContextChanged;
            _observableViewContext.ViewContextChanged += OnViewContextChanged;
        }

        private async void TryShowPopupInsideMachine(SlotActivityContext context)
        {
            // Runs on each slot-activity update. The popup shows only if the view can show, the
            // state is still InSlot and the update reports no slot activity; otherwise it keeps
            // waiting for the next update.
            if (_observableViewContext.CanViewContextShow &&
                _observableViewContext.ViewContextApplicationState == ApplicationState.InSlot &&
                context.NoSlotActivity)
            {
                _subscription.DisposeIfNotNull();
                await ShowPopup();
            }
            else
                Log.Info("PopupDependingOnApplicationState cannot be shown in this moment.");
        }

        private Task TryShowPopupOutsideMachine()
        {
            if (_observableViewContext.CanViewContextShow &&
                _observableViewContext.ViewContextApplicationState == ApplicationState.Lobby)
            {
                _subscription.DisposeIfNotNull();
                return ShowPopup();
            }

            Log.Info("PopupDependingOnApplicationState cannot be shown in this moment.");
            return Task.CompletedTask;
        }

        private async void OnViewContextChanged()
        {
            // The pending slot subscription belongs to the old context, so it is dropped before
            // TryShowPopup decides again with the new one.
            _subscription.DisposeIfNotNull();
            _viewContext = _observableViewContext.ViewContext;

            await TryShowPopup(_popup, _stopToken, _viewContext);
        }

        private async Task ShowPopup()
        {
            // Cancellation, a missing popup or a dead view ends the attempt without showing, and
            // Unsubscribe still releases any waiter.
            if (_stopToken.IsCancellationRequested || _popup == null || !_viewContext.IsAlive)
            {
                Unsubscribe();
                return;
            }

            try
            {
                Log.Info("PopupDependingOnApplicationState was shown.");
                await _viewContext.ShowModal<T, Monosyne.Scene.V3.AbstractNode>(_popup, _stopToken);
            }
            catch (Exception e)
            {
                // Modal failures are logged and swallowed, so callers of TryShowPopup never see
                // them.
                Log.Warn("Failed to show PopupDependingOnApplicationState", e);
            }
            finally
            {
                Unsubscribe();
            }
        }
        
        private void Unsubscribe()
        {
            _subscription.DisposeIfNotNull();
            _showPopupInsideMachineSource.TrySetResult();
            _observableViewContext.ViewContextChanged -= OnViewContextChanged;
        }

        public void Dispose()
        {
            Unsubscribe();
        }
    }
}
