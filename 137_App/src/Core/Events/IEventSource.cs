using System;

namespace Core.Events
{
    /// <summary>
    /// An event that handlers subscribe to and unsubscribe from; EventSource raises it.
    /// </summary>
    public interface IEventSource : IDisposable
    {
        void Subscribe(Action action);
        void Unsubscribe(Action action);
    }

    /// <summary>
    /// The same contract as IEventSource, with a value passed to every handler.
    /// </summary>
    public interface IEventSource<T> : IDisposable
    {
        void Subscribe(Action<T> action);
        void Unsubscribe(Action<T> action);
    }
}
