using BRITEVEX.Authentication.Mailru.Connect.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Mailru.Connect
{
    /// <summary>A Mail.ru connect reply read as its data or a mapped exception.</summary>
    public interface IMailruConnectResponseProcessor : IApiResponseProcessor<ConnectResponse>
    {
    }
}
