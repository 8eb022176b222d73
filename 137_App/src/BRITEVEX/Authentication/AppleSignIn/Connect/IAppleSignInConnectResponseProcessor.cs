using BRITEVEX.Authentication.AppleSignIn.Connect.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.AppleSignIn.Connect
{
    /// <summary>An Apple sign-in connect reply read as its data or a mapped exception.</summary>
    public interface IAppleSignInConnectResponseProcessor : IApiResponseProcessor<ConnectResponse>
    {
    }
}
