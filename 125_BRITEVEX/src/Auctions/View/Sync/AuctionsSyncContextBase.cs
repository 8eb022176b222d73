/*
 * Gives each sync context a waitable window that its event subscriptions drive. StartSync opens
 * the window, EndSync closes it, and Wait returns a task that completes when the window closes.
 * The constructor completes the first source, so a wait before any start returns at once, and then
 * it calls SubscribeToEvents.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;

namespace BRITEVEX.Auctions.View.Sync
{
    /// <summary>
    /// Use this base class to subscribe to sync events using <see cref="IEventBusSubscriber"/> interface.
    /// Implement <see cref="SyncType"/> and <see cref="SubscribeToEvents"/> methods in your derived classes.
    /// </summary>
    public abstract class AuctionsSyncContextBase : IAuctionsSyncContext, IDisposable
    {
        [NotNull] protected readonly IEventBusSubscriber Subscriber;
        TaskCompletionSource<Unit> _tcs = new TaskCompletionSource<Unit>();
        protected IDisposable[] Subscriptions;

        public abstract AuctionsSyncType SyncType { get; }
        protected abstract void SubscribeToEvents();

        protected AuctionsSyncContextBase(IEventBusSubscriber subscriber)
        {
            Subscriber = subscriber;
            _tcs.TrySetResult(Unit.Nothing);
            // This runs before the body of a derived constructor, so overrides can rely only on
            // Subscriber.
            SubscribeToEvents();
        }

        public Task<Unit> Wait(CancellationToken token)
        {
            var task = _tcs.Task;
            // Cancelling the token completes whichever source is current at that moment, with a
            // normal result rather than a canceled task. The registration is released once the
            // task finishes.
            var registration = token.Register(() => _tcs.TrySetResult(Unit.Nothing));
            task.ContinueWith(_ => registration.Dispose(), TaskContinuationOptions.ExecuteSynchronously);
            return task;
        }

        protected void StartSync()
        {
            // This releases the waiters of any earlier window before opening a new pending one.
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
