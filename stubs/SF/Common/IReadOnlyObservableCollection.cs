// Stand-in for the framework's SF.Common.IReadOnlyObservableCollection<T>: a collection read in order whose additions
// can be watched (SubscribeAdd calls the handler with each item added, until the subscription is disposed).
using System;
using System.Collections.Generic;

namespace SF.Common
{
    public interface IReadOnlyObservableCollection<T> : IReadOnlyCollection<T>
    {
        IDisposable SubscribeAdd(Action<T> onAdded);
    }
}
