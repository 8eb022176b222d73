using BRITEVEX.Authentication.Facebook.Registration.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Facebook.Registration
{
    /// <summary>A Facebook registration reply read as its data or a mapped exception.</summary>
    public interface IFacebookRegisterResponseProcessor : IApiResponseProcessor<RegisterResponse>
    {
    }
}
