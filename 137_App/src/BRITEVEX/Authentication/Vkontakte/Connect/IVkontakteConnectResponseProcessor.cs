using BRITEVEX.Authentication.Vkontakte.Connect.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Vkontakte.Connect
{
    /// <summary>An Vkontakte connect reply read as its data or a mapped exception.</summary>
    public interface IVkontakteConnectResponseProcessor : IApiResponseProcessor<ConnectResponse>
    {
    }
}
