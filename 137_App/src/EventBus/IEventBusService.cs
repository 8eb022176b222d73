using System;

namespace EventBus
{
    /// <summary>
    /// The program's event bus: publishing, subscribing and request/response on named topics.
    /// EventBusService is its implementation.
    /// </summary>
    public interface IEventBusService : IEventBusPublisher, IEventBusSubscriber, IDisposable
    {
    }
}
