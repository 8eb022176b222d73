using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;

namespace EventBus.Request.Subscribe
{
    public interface IEventBusRequestSubscriber
    {
        /// <summary>
        /// Subscribe Request with Data and Response Data
        /// </summary>
        /// <param name="topic"></param>
        /// <param name="eventName"></param>
        /// <param name="handler"></param>
        /// <typeparam name="TArg"></typeparam>
        /// <typeparam name="TResponse"></typeparam>
        /// <returns></returns>
        IDisposable SubscribeRequest<TArg, TResponse>(string topic, string eventName, Func<TArg, CancellationTokenSource, Task<TResponse>> handler) 
            where TArg : IFastDeserializable, new()
            where TResponse : IFastSerializable;
    }
}
