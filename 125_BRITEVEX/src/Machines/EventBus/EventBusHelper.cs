/*
 * Turns the bus's publish/subscribe into one request/response call by waiting on a
 * TaskCompletionSource that the first reply, or cancellation, completes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;

namespace BRITEVEX.Machines.EventBus
{
    public static class EventBusHelper
    {
        public static async Task<TResult> RequestWithResult<TRequest, TResult>(this IEventBusService service, string topic, string requestEvent, string subscribeEvent, TRequest inputModel, TResult defaultResult = default(TResult), CancellationToken token = default(CancellationToken))
        {
            var taskCompleteSource = new TaskCompletionSource<TResult>();
            // Subscribing before publishing keeps a reply sent at once from being missed;
            // TrySetResult lets only the first reply count.
            var subscriber = service.Subscribe<TResult>(topic, subscribeEvent, r => { taskCompleteSource.TrySetResult(r); });
            service.Publish(topic, requestEvent, inputModel);
            TResult result;
            // Cancellation yields defaultResult instead of throwing; a token already cancelled
            // runs this at once, so the default comes straight back.
            using (token.Register(() =>
            {
                taskCompleteSource.TrySetResult(defaultResult);
            }))
            {
                result = await taskCompleteSource.Task;
            }
            // The subscription is removed once the result is in; a reply before that, or after a
            // cancel, is ignored.
            subscriber.Dispose();

            return result;
        }
    }
}
