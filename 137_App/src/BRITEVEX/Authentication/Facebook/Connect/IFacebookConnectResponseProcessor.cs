using BRITEVEX.Authentication.Facebook.Connect.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Facebook.Connect
{
    /// <summary>A Facebook connect reply read as its data or a mapped exception.</summary>
    public interface IFacebookConnectResponseProcessor : IApiResponseProcessor<ConnectResponse>
    {
    }
}
