/*
 * Lets a caller await the moment a popup may be shown. That happens at once when the observed view
 * context is in the lobby and allows showing, or later when a view-context change or a
 * "SlotActivitiesUpdated" event meets the show conditions. The constructor subscribes to the event
 * bus and to ViewContextChanged, and Dispose releases both. Each wait that cannot finish at once
 * stores a new TaskCompletionSource in _tcs. The handlers complete it with true, and cancellation
 * or disposal completes it with false. Because every path uses TrySetResult, whichever comes first
 * decides the result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.EventBusExtensions.Slots;
using SF.Common.GameState;
using SF.Common.UI;
using SF.Common.View.Communication;
using XLog;

namespace BRITEVEX.ClansMascot.Common.SyncViewContext
{
    public class MascotSyncPopupContext : IMascotSyncPopupContext, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MascotSyncPopupContext");

        private readonly IEventBusSubscriber _subscriber;
        private readonly IObservableViewContext _observableViewContext;

        private IDisposable _eventBusSubscriptionToken;
        private TaskCompletionSource<bool> _tcs;

        public MascotSyncPopupContext(IEventBusSubscriber subscriber, IObservableViewContext observableViewContext)
        {
            _subscriber = subscriber;
            _observableViewContext = observableViewContext;
            Subscribe();
        }

        /// <summary>
        /// Returns true at once when the lobby conditions already hold. Otherwise it returns a
        /// pending task that one of the handlers, the stop token or Dispose completes.
        /// </summary>
        public Task<bool> WaitSyncedContextCanShow(CancellationToken stopToken)
        {
            if (CanShowInLobby)
            {
                Log.Info($"ViewContext ready to show popup in Lobby. {nameof(WaitSyncedContextCanShow)} returning true");
                return Task.FromResult(true);
            }

            Log.Info($"ViewContext not ready to show popup. {nameof(WaitSyncedContextCanShow)} start waiting");

            var tcs = new TaskCompletionSource<bool>();
            // Only the most recent source is held, so the handlers and Dispose complete only the
            // latest wait.
            _tcs = tcs;
            // Cancelling the token resolves the wait with false rather than cancelling the task.
            stopToken.Register(() => tcs.TrySetResult(false));

            return _tcs.Task;
        }

        private void Subscribe()
        {
            _eventBusSubscriptionToken = _subscriber.Subscribe<SlotActivityContext>(
                tag: "BRITEVEX.Machines:SlotActivities",
                eventName: "SlotActivitiesUpdated",
                processingMethod: OnSlotActivityChanged);

            _observableViewContext.ViewContextChanged += OnViewContextChanged;
        }

        private void OnViewContextChanged()
        {
            // _tcs stays null until the first wait that had to block, so changes before that are
            // ignored.
            if (CanShowInLobby && _tcs != null)
            {
                Log.Info($"ViewContext ready to show popup in Lobby. {nameof(OnViewContextChanged)} returning true");
                _tcs.TrySetResult(true);
            }
        }

        private void OnSlotActivityChanged(SlotActivityContext slotActivityContext)
        {
            // The slot path needs the event's own NoSlotActivity flag as well as the view-context
            // state.
            if (CanShowInSlot(slotActivityContext) && _tcs != null)
            {
                Log.Info($"ViewContext ready to show popup in Machine. {nameof(OnSlotActivityChanged)} returning true");
                _tcs.TrySetResult(true);
            }
        }

        /// <summary>
        /// Both properties are read from the observed context at each call, so the check always
        /// reflects its current state.
        /// </summary>
        private bool CanShowInLobby =>
            _observableViewContext.ViewContextApplicationState == ApplicationState.Lobby &&
            _observableViewContext.CanViewContextShow;

        private bool CanShowInSlot(SlotActivityContext slotActivityContext) =>
            _observableViewContext.ViewContextApplicationState == ApplicationState.Slot &&
            slotActivityContext.NoSlotActivity &&
            _observableViewContext.CanViewContextShow;

        public IViewContext ViewContext => _observableViewContext.ViewContext;

        public void Dispose()
        {
            Log.Info($"Disposing.");
            _eventBusSubscriptionToken?.Dispose();
            // A pending wait resolves to false on disposal instead of staying incomplete.
            _tcs?.TrySetResult(false);
            _observableViewContext.ViewContextChanged -= OnViewContextChanged;
        }
    }
}
