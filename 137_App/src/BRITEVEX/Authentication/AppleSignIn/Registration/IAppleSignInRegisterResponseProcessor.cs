using BRITEVEX.Authentication.AppleSignIn.Registration.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.AppleSignIn.Registration
{
    /// <summary>An Apple sign-in registration reply read as its data or a mapped exception.</summary>
    public interface IAppleSignInRegisterResponseProcessor : IApiResponseProcessor<RegisterResponse>
    {
    }
}
