using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Ixtalor.Api.Service
{
    /// <summary>
    /// One connection to a live room service: connect with the matching parameters, send typed messages,
    /// and hand each received message of a type to its subscribers as the DTO type they asked for.
    /// </summary>
    public interface IIxtalorService : IDisposable
    {
        event Action Connected;
        event Action Disconnected;
        event Action Disposing;
        event Action ConnectionLost;
        event Action ConnectionResumed;
        event Action ConnectionRetried;
        event Action ConnectionInterrupted;
        event Action<string> MessageReceived;

        Task<IxtalorConnectionResult> Connect(string configName, Dictionary<string, object> parameters, CancellationToken cancellationToken);

        Task Disconnect();

        Task Send(string type, object data, CancellationToken cancellationToken);

        IDisposable Subscribe(Action<object> handler, string type, Type dataType);

        IDisposable SubscribeSimple(Action handler, string type);
    }
}
