using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using Monosyne;
using Monosyne.Ext;

namespace BRITEVEX.Dashes.Common.Sync
{
    /// <summary>
    /// Wait completes at once while idle; StartSync swaps in a pending task that EndSync completes.
    /// </summary>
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
            // Completed at construction so that waiting before any spin does not block.
            _tcs.TrySetResult(Unit.Nothing);
            SubscribeToEvents();
        }

        public Task<Unit> Wait(CancellationToken token)
        {
            // Cancellation completes the shared task, which releases every waiter of this cycle,
            // not only this caller.
            token.Register(() => _tcs.TrySetResult(Unit.Nothing));
            
            return _tcs.Task;
        }

        protected void StartSync()
        {
            // Releases anyone holding the old task before it is replaced, so no waiter is
            // stranded.
            _tcs.TrySetResult(Unit.Nothing);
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
