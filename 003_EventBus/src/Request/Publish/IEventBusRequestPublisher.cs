/*
 * Request–response publishing: PublishRequest sends optional serializable data and returns a
 * handle whose Task yields the reply. The new() constraint on TResponse lets a reply object be
 * created and then filled through Deserialize.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;

namespace EventBus.Request.Publish
{
    public interface IEventBusRequestPublisher
    {
        /// <summary>
        /// Publish Request-Response event 
        /// </summary>
        /// <param name="topic"></param>
        /// <param name="eventName"></param>
        /// <param name="data"></param>
        /// <param name="cancellationToken"></param>
        /// <typeparam name="TResponse"></typeparam>
        /// <returns></returns>
        IRequest<TResponse> PublishRequest<TResponse>(string topic, string eventName, IFastSerializable data = null, CancellationToken cancellationToken = default)
            where TResponse : IFastDeserializable, new();
    }
    
    /// <summary>
    /// The handle can be disposed and also reports completion and cancellation state alongside its
    /// Task.
    /// </summary>
    public interface IRequest<T> : IDisposable
    {
        Task<T> Task { get; }
        bool IsCompleted { get; }
        bool IsCanceled { get; }
    }
}
