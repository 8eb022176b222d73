/*
 * Lets callers await the end of an activity that subclasses track through event subscriptions. The
 * current cycle is one TaskCompletionSource that starts completed; StartSync completes it and
 * swaps in a pending one, and EndSync completes it. Wait returns that task, or a per-caller proxy
 * when the token can cancel. Dispose releases the stored subscriptions.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using Monosyne;
using Monosyne.Ext;

namespace BRITEVEX.Dashes.Common.Sync
{
    public abstract class DashesSyncContextBase : IDashesSyncContext
    {
        public abstract DashesSyncType SyncType { get; }

        private TaskCompletionSource<Unit> _tcs = new TaskCompletionSource<Unit>();

        protected readonly IEventBusSubscriber Subscriber;
        protected abstract void SubscribeToEvents();
        
        protected IDisposable[] Subscriptions;
        
        protected DashesSyncContextBase(IEventBusSubscriber subscriber)
        {
            Subscriber = subscriber;
            // Completing it up front makes Wait return at once until the first StartSync.
            _tcs.TrySetResult(Unit.Nothing);
            // Runs before any derived constructor body, so overrides must not rely on fields set
            // there.
            SubscribeToEvents();
        }

        public Task<Unit> Wait(CancellationToken token)
        {
            // Cancellation completes only this caller's task; other waiters of this cycle keep waiting.
            var tcs = _tcs;
            if (tcs.Task.IsCompleted || !token.CanBeCanceled)
                return tcs.Task;

            var waiter = new TaskCompletionSource<Unit>();
            var registration = token.Register(() => waiter.TrySetResult(Unit.Nothing));
            tcs.Task.ContinueWith(_ =>
            {
                registration.Dispose();
                waiter.TrySetResult(Unit.Nothing);
            }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
            
            return waiter.Task;
        }

        protected void StartSync()
        {
            _tcs.TrySetResult(Unit.Nothing);
            // Waiters of the previous cycle are released just above, before this pending cycle
            // replaces it.
            _tcs = new TaskCompletionSource<Unit>();
        }
        
        protected void EndSync()
        {
            _tcs.TrySetResult(Unit.Nothing);
        }

        public virtual void Dispose()
        {
            Subscriptions.DisposeAll();
        }
    }
}
