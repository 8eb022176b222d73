/*
 * Lets code await the end of the saga panel and widget update animations, each tracked by its own
 * TaskCompletionSource. A Started event on SagaTopicInternal swaps in a new pending source, and a
 * Finished or Canceled event completes the current one. Both sources start completed, so waiting
 * before any animation returns at once. The Wait methods return the task held at call time, so a
 * wait taken before a later Started completes with the older source.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;

namespace BRITEVEX.Saga.Sync
{
    public class SagaUpdateAnimationSync : IDisposable
    {
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private TaskCompletionSource<Unit> _syncPanelTask = new TaskCompletionSource<Unit>();
        private TaskCompletionSource<Unit> _syncWidgetTask = new TaskCompletionSource<Unit>();

        public SagaUpdateAnimationSync(IEventBusSubscriber eventBus)
        {
            // Pre-completed so a wait before the first animation does not block.
            _syncPanelTask.TrySetResult(Unit.Nothing);
            _syncWidgetTask.TrySetResult(Unit.Nothing);
            // Canceled events map to the Finished handlers, so waiters also resume when an
            // animation is cancelled.
            _subscriptions.AddRange(new []
            {
                eventBus.SubscribeSimple("SagaTopicInternal", "UpdatePanelAnimationStarted",    OnPanelAnimationStarted),
                eventBus.SubscribeSimple("SagaTopicInternal", "UpdatePanelAnimationFinished",   OnPanelAnimationFinished),
                eventBus.SubscribeSimple("SagaTopicInternal", "UpdatePanelAnimationCanceled",   OnPanelAnimationFinished),
                eventBus.SubscribeSimple("SagaTopicInternal", "UpdateWidgetAnimationStarted",   OnWidgetAnimationStarted),
                eventBus.SubscribeSimple("SagaTopicInternal", "UpdateWidgetAnimationFinished",  OnWidgetAnimationFinished),
                eventBus.SubscribeSimple("SagaTopicInternal", "UpdateWidgetAnimationCanceled",  OnWidgetAnimationFinished)
            });
        }

        private void OnPanelAnimationStarted()
        {
            // Replaced instead of reset, because a completed TaskCompletionSource cannot return to
            // pending.
            _syncPanelTask = new TaskCompletionSource<Unit>();
        }

        private void OnPanelAnimationFinished()
        {
            // TrySetResult makes a repeated Finished or Canceled a no-op instead of an exception.
            _syncPanelTask.TrySetResult(Unit.Nothing);
        }

        public Task WaitPanelAnimationFinished()
        {
            return _syncPanelTask.Task;
        }

        private void OnWidgetAnimationFinished()
        {
            _syncWidgetTask.TrySetResult(Unit.Nothing);
        }

        private void OnWidgetAnimationStarted()
        {
            _syncWidgetTask = new TaskCompletionSource<Unit>();
        }

        public Task WaitWidgetAnimationFinished()
        {
            return _syncWidgetTask.Task;
        }

        public void Dispose()
        {
            // Only stops the event handling. The tasks keep whatever state they had.
            _subscriptions.DisposeAll();
        }
    }
}
