// Stand-in for BRITEVEX.Authentication.Standalone.Connect.IStandaloneConnectResponseProcessor, which 034's
// StandaloneConnectResponseProcessor implements: a connect or force-link reply read as its data or a mapped exception.
using BRITEVEX.Authentication.Standalone.Connect.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Standalone.Connect
{
    public interface IStandaloneConnectResponseProcessor : IApiResponseProcessor<ConnectResponse>
    {
    }
}
