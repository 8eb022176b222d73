/*
 * Subscribes an async handler to one message type through the service's Messenger and checks the
 * cancellation token before and after the await. If cancellation arrives while subscribing, the
 * new subscription is disposed and OperationCanceledException is thrown, so the caller only ever
 * receives a live subscription.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Messaging;
using Monosyne.Dev;
using BRITEVEX.Messaging;

namespace BRITEVEX.CasinoGuard.Utils
{
    public static class CasinoGuardMessagingExtensions
    {
        public static async Task<IDisposable> AddSubscription<TPayload>(this IRenvatraMessagingService messagingService, Func<Message<TPayload>, Task> asyncHandler, string messageType,
            MessageReplayMode replayMode, CancellationToken ct, Predicate<Message<TPayload>> predicate = null)
        {
            ct.ThrowIfCancellationRequested();
            IDisposable disposable = await messagingService.Messenger.Subscribe(messageType, asyncHandler, predicate,
                replayMode);
            if (ct.IsCancellationRequested)
            {
                disposable.Dispose();
            }

            ct.ThrowIfCancellationRequested();
            Log.Info($"{messageType} subscription added");
            return disposable;
        }
    }
}
