/*
 * Convenience wrappers over the publisher and subscriber interfaces for events and requests that
 * carry no data, expect no reply, or both. Missing data is sent as SimpleData for plain events and
 * as UnitSerializable for requests, and the handlers the caller supplies never receive those
 * values. The Safe variants catch only EventBusNoSubscribersException and log a warning naming the
 * topic and event. Any other exception still reaches the caller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;
using EventBus.Request.Exceptions;
using EventBus.Request.Publish;
using EventBus.Request.Subscribe;

namespace EventBus.Extensions
{
    public static class EventBusServiceExtensions
    {
        /// <summary>
        /// Used only for the warnings the Safe methods write when a request finds no subscriber.
        /// </summary>
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("EventBusServiceExtensions");
        /// <summary>
        /// One instance shared by every PublishSimple call, so nothing new is allocated for each
        /// publish.
        /// </summary>
        internal static readonly SimpleData EmptyData = new SimpleData();
        
        /// <summary>
        /// Вызывает request c ответом. Не пробрасывает исключения вследствии отсутствия подписчиков
        /// </summary>
        /// <param name="publisher"></param>
        /// <param name="topic"></param>
        /// <param name="eventName"></param>
        /// <param name="data"></param>
        /// <param name="token"></param>
        /// <typeparam name="TResponse"></typeparam>
        /// <returns></returns>
        public static async Task<TResponse> PublishRequestSafe<TResponse>(this IEventBusPublisher publisher, string topic, string eventName, IFastSerializable data, CancellationToken token = default)
            where TResponse : IFastDeserializable, new()
        {
            try
            {
                // Both the call and the await sit inside the try, so the exception is caught
                // whether PublishRequest throws it directly or faults its Task with it.
                return await publisher.PublishRequest<TResponse>(topic, eventName, data, token).Task;
            }
            catch (EventBusNoSubscribersException)
            {
                Log.Warn($"Request {topic}:{eventName} wasn't handled");
                // For a class TResponse this is null rather than an empty instance, so callers
                // must check for it; for a struct it is the zero value.
                return default(TResponse);
            }
        }

        /// <summary>
        /// Вызывает request без ответа. Не пробрасывает исключения вследствие отсутствия подписчиков
        /// </summary>
        /// <param name="publisher"></param>
        /// <param name="topic"></param>
        /// <param name="eventName"></param>
        /// <param name="data"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async Task PublishRequestWithoutResponseSafe(this IEventBusPublisher publisher, string topic, string eventName, IFastSerializable data, CancellationToken token = default)
        {
            try
            {
                // The reply is read as UnitSerializable, whose Deserialize ignores the data, and
                // the result is dropped, so only completion or failure matters.
                await publisher.PublishRequest<UnitSerializable>(topic, eventName, data, token).Task;
            }
            catch (EventBusNoSubscribersException)
            {
                Log.Warn($"Request {topic}:{eventName} wasn't handled");
            }
        }
        
        /// <summary>
        /// Упрощенный вариант Publish который не передает данных
        /// </summary>
        /// <param name="publisher"></param>
        /// <param name="topic"></param>
        /// <param name="eventName"></param>
        public static void PublishSimple(this IEventBusPublisher publisher, string topic, string eventName)
        {
            // публикует данные EmptyData как заглушку
            publisher.Publish(topic, eventName, EmptyData);
        }
        
        /// <summary>
        ///  Упрощенный вариант Subscribe которое вместо данных передает Action handler
        /// </summary>
        /// <param name="subscriber"></param>
        /// <param name="topic"></param>
        /// <param name="eventName"></param>
        /// <param name="handler"></param>
        /// <returns></returns>
        public static IDisposable SubscribeSimple(this IEventBusSubscriber subscriber, string topic, string eventName, Action handler)
        {
            // Subscribes with SimpleData as the payload type, passes no filter, and discards the
            // payload before calling the parameterless handler.
            return subscriber.Subscribe<SimpleData>(topic, eventName, _ => { handler(); });
        }

        /// <summary>
        /// Вызывает Request Without Data
        /// </summary>
        /// <param name="publisher"></param>
        /// <param name="topic"></param>
        /// <param name="eventName"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async Task PublishSimpleRequest(this IEventBusPublisher publisher, string topic, string eventName, CancellationToken token = default)
        {
            // Sends the shared Nothing instance, whose Serialize returns an empty dictionary, and
            // waits for the reply without reading it. Any exception,
            // EventBusNoSubscribersException included, reaches the caller.
            await publisher.PublishRequest<UnitSerializable>(topic, eventName, UnitSerializable.Nothing, token).Task;
        }
        
        /// <summary>
        /// Мягко вызывает Request Without Data вследствие отсутствия подписчиков
        /// </summary>
        /// <param name="publisher"></param>
        /// <param name="topic"></param>
        /// <param name="eventName"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async Task PublishSimpleRequestSafe(this IEventBusPublisher publisher, string topic, string eventName, CancellationToken token = default)
        {
            try
            {
                // Delegates to PublishSimpleRequest, so the no-subscriber exception that method
                // lets through is caught here.
                await publisher.PublishSimpleRequest(topic, eventName, token);
            }
            catch (EventBusNoSubscribersException)
            {
                Log.Warn($"Request {topic}:{eventName} wasn't handled");
            }
        }

        /// <summary>
        /// Registers a request handler that takes no data and gives no reply: the incoming
        /// UnitSerializable is ignored, and the handler gets only the request's
        /// CancellationTokenSource.
        /// </summary>
        public static IDisposable SubscribeSimpleRequest(this IEventBusSubscriber subscriber, string topic, string eventName, Func<CancellationTokenSource, Task> handler)
        {
            return subscriber.SubscribeRequest<UnitSerializable, UnitSerializable>(topic, eventName, 
                (r, cts) => HandleSimpleRequest(cts, handler));
        }
        
        /// <summary>
        /// Awaits the handler before returning, so the reply value exists only after the handler
        /// finishes; an exception from the handler faults this Task instead of producing Nothing.
        /// </summary>
        private static async Task<UnitSerializable> HandleSimpleRequest(CancellationTokenSource cts, Func<CancellationTokenSource, Task> handler)
        {
            await handler(cts);
            
            // Every reply from the simple forms is this same shared instance.
            return UnitSerializable.Nothing;
        }
        
        /// <summary>
        /// Request handler that receives the deserialized TArg but always answers with the empty
        /// UnitSerializable; the returned Task completes with Nothing only after the handler's Task
        /// does.
        /// </summary>
        public static IDisposable SubscribeRequestWithoutResponse<TArg>(this IEventBusSubscriber subscriber, string topic, string eventName, Func<TArg, CancellationTokenSource, Task> handler)
            where TArg : IFastDeserializable, new()
        {
            return subscriber.SubscribeRequest<TArg, UnitSerializable>(topic, eventName, 
                (r, cts) => HandleRequestWithoutResponse(r, cts, handler));
        }
        
        private static async Task<UnitSerializable> HandleRequestWithoutResponse<TArg>(TArg r, CancellationTokenSource cts, Func<TArg, CancellationTokenSource, Task> handler)
            where TArg : IFastDeserializable, new()
        {
            await handler(r, cts);
            
            return UnitSerializable.Nothing;
        }

        /// <summary>
        /// Request handler for requests without data: the incoming UnitSerializable is ignored, and
        /// the handler's TResponse becomes the reply.
        /// </summary>
        public static IDisposable SubscribeRequestWithoutParam<TResponse>(this IEventBusSubscriber subscriber, string topic, string eventName, Func<CancellationTokenSource, Task<TResponse>> handler)
            where TResponse : IFastSerializable
        {
            return subscriber.SubscribeRequest<UnitSerializable, TResponse>(topic, eventName, 
                (r, cts) => HandleRequestWithoutParam(cts, handler));
        }
        
        /// <summary>
        /// Adapts the two-argument request delegate to the one-argument handler by dropping the
        /// argument and forwarding the handler's result.
        /// </summary>
        private static async Task<TResponse> HandleRequestWithoutParam<TResponse>(CancellationTokenSource cts, Func<CancellationTokenSource, Task<TResponse>> handler)
            where TResponse : IFastSerializable
        {
            return await handler(cts);
        }
    }
}
