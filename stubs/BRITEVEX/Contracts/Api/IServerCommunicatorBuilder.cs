// Stand-in for the framework's communicator factory contract (BRITEVEX.Contracts.Api.IServerCommunicatorBuilder),
// implemented by 083's ServerCommunicatorBuilder: a service's communicator, its address read from a config key.
using ApiCommunication.API.Infra.Communicators;

namespace BRITEVEX.Contracts.Api
{
    public interface IServerCommunicatorBuilder
    {
        IServerCommunicator Build(string configUrlKey, ServerCommunicatorType type = ServerCommunicatorType.Common);
    }
}
