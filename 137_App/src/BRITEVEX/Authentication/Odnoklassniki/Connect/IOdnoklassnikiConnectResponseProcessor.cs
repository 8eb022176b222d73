using BRITEVEX.Authentication.Odnoklassniki.Connect.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Odnoklassniki.Connect
{
    /// <summary>An Odnoklassniki connect reply read as its data or a mapped exception.</summary>
    public interface IOdnoklassnikiConnectResponseProcessor : IApiResponseProcessor<ConnectResponse>
    {
    }
}
