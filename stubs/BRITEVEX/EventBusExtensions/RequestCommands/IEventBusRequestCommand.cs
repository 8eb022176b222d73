// Stand-in for the framework's request command contract (BRITEVEX.EventBusExtensions.RequestCommands): a command that
// answers a bus request (a request published with IEventBusRequestPublisher.PublishRequest) with its response.
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;

namespace BRITEVEX.EventBusExtensions.RequestCommands
{
    public interface IEventBusRequestCommand<in TArg, TResponse>
        where TArg : IFastDeserializable
        where TResponse : IFastSerializable
    {
        Task<TResponse> Execute(TArg arg, CancellationTokenSource cancellationTokenSource);
    }
}
