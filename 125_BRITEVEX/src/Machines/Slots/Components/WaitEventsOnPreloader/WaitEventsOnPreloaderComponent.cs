/*
 * Holds early initialization until every configured wait event has arrived. Initialize subscribes
 * to each entry's wait event and fail events, stores those subscriptions, publishes each entry's
 * push event and returns a task. Each wait event removes and disposes the subscriptions of its
 * entry, and the task completes once no entries remain. A fail event or the timer's Elapsed
 * disposes all subscriptions, stops the timer and ends the task with an
 * OperationCanceledException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components.EarlyInitialization;
using BRITEVEX.Machines.Slots.Components.Utils.EventBus;
using BRITEVEX.Machines.Slots.Components.WaitEventsOnPreloader.Configs;

namespace BRITEVEX.Machines.Slots.Components.WaitEventsOnPreloader
{
    public class WaitEventsOnPreloaderComponent : SlotComponentBase, IEarlyInitialization
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("WaitEventsOnPreloaderComponent");

        /// <summary>
        /// Configs must be set before Initialize runs, because a foreach over null throws.
        /// </summary>
        public WaitEventDto[] Configs;

        private readonly IEventBusService _eventBusService;

        private GameTimer _autoHideTimer;

        private List<EventSubscriptionsModel> _subscriptions;

        private readonly TaskCompletionSource<Unit> _taskCompletionSource;

        /// <summary>
        /// Read only in Initialize, so it must be set beforehand; it is converted to float for the
        /// GameTimer.
        /// </summary>
        public double TimeoutMs = 1000;

        public WaitEventsOnPreloaderComponent(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
            // The task can complete only once; SetResult and SetException, unlike the Try forms,
            // throw InvalidOperationException if it already has.
            _taskCompletionSource = new TaskCompletionSource<Unit>();
        }

        public Task Initialize(int machineId, CancellationToken token)
        {
            // some delay, waiting for response
            _autoHideTimer = new GameTimer(Convert.ToSingle(TimeoutMs), GameTimer.TimerMode.Simple);
            _autoHideTimer.Elapsed += OnTimerEnd;

            var subscriptions = new List<EventSubscriptionsModel>();
            // With an empty Configs nothing ever reaches SuccessHandler, so the returned task
            // is completed right after the subscriptions are stored.
            foreach (var waitEventDto in Configs)
            {
                // The handler captures waitEventDto, which SuccessHandler uses as a reference key
                // to find this entry's model.
                var successSubscription = EventBusUtil.CreateSubscription(_eventBusService,
                    waitEventDto.waitEvent.Type,
                    waitEventDto.waitEvent.Topic,
                    waitEventDto.waitEvent.Event,
                    () => SuccessHandler(waitEventDto));

                List<IDisposable> failedSubscriptions = new List<IDisposable>();

                // A null failEvents gives an empty fail array, so the later DisposeAll calls
                // always have an array to iterate.
                if (waitEventDto.failEvents != null)
                {
                    foreach (var failItem in waitEventDto.failEvents)
                    {
                        IDisposable failSubscription = EventBusUtil.CreateSubscription(_eventBusService,
                            failItem.Type,
                            failItem.Topic,
                            failItem.Event,
                            () => FailHandler(waitEventDto));
                        failedSubscriptions.Add(failSubscription);
                    }
                }

                var eventSubscriptionModel = new EventSubscriptionsModel(
                    waitEventDto,
                    successSubscription,
                    failedSubscriptions.ToArray());

                subscriptions.Add(eventSubscriptionModel);
            }

            _subscriptions = subscriptions;
            if (_subscriptions.Count == 0)
            {
                Finish();
                _taskCompletionSource.TrySetResult(Unit.Nothing);
            }

            // Push events go out only after every subscription is stored, so a reply delivered
            // even during PublishSimple finds its model in _subscriptions.
            foreach (WaitEventDto preloaderEvent in Configs)
            {
                _eventBusService.PublishSimple(preloaderEvent.pushEvent.Topic, preloaderEvent.pushEvent.Event);
            }

            // On timeout the task is cancelled like a fail event, so callers awaiting it stop
            // waiting.
            return _taskCompletionSource.Task;
        }

        private void SuccessHandler(WaitEventDto pair)
        {
            // The lookup compares the config object by reference; a duplicate or late wait event
            // finds nothing and is only logged.
            var currentModel = _subscriptions.FirstOrDefault(el => el.pair == pair);
            if (currentModel != null)
            {
                _subscriptions.Remove(currentModel);
                currentModel.waitEventSubscription.Dispose();
                currentModel.failEventSubscriptions.DisposeAll();
            }
            else
            {
                Log.Error("There are no such model");
            }

            // Completes only after the last entry's wait event: with three configs, the third
            // distinct success completes the task.
            if (_subscriptions.IsNullOrEmpty())
            {
                Finish();
                _taskCompletionSource.SetResult(Unit.Nothing);
            }
        }

        private void FailHandler(WaitEventDto pair)
        {
            // A fail event of any one entry ends the whole wait, not just that entry's part.
            Log.Error("Fail event has got");
            CleanAllSubscriptions();
            Finish();
            _taskCompletionSource.SetException(new OperationCanceledException("Fail event has got"));
        }

        private void Finish()
        {
            // Unhooking Elapsed before stopping the timer keeps OnTimerEnd from running after a
            // success or a failure.
            _autoHideTimer.Elapsed -= OnTimerEnd;
            _autoHideTimer.Stop();
        }

        private void OnTimerEnd()
        {
            Log.Error("Timeout. Responses has not got");
            CleanAllSubscriptions();
            Finish();
            // With TrySetException, a timer firing after the task has completed leaves the task
            // unchanged.
            _taskCompletionSource.TrySetException(new OperationCanceledException("Timeout. Responses has not got"));
        }

        private void CleanAllSubscriptions()
        {
            // Only entries still waiting are here, because SuccessHandler already removed and
            // disposed the completed ones.
            foreach (var sub in _subscriptions)
            {
                sub.waitEventSubscription.Dispose();
                sub.failEventSubscriptions.DisposeAll();
            }

            _subscriptions.Clear();
        }

        protected override void OnDispose()
        {
            // Releases any subscriptions still open when the component is disposed before the wait
            // ends.
            CleanAllSubscriptions();
            base.OnDispose();
        }
    }
}
