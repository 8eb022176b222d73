using BRITEVEX.Authentication.OneConnect.Connect.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.OneConnect.Connect
{
    /// <summary>A OneConnect connect reply read as its data or a mapped exception.</summary>
    public interface IOneConnectConnectResponseProcessor : IApiResponseProcessor<ConnectResponse>
    {
    }
}
