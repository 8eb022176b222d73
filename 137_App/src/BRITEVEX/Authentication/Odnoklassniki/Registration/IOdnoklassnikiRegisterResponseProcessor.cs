using BRITEVEX.Authentication.Odnoklassniki.Registration.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Odnoklassniki.Registration
{
    /// <summary>An Odnoklassniki registration reply read as its data or a mapped exception.</summary>
    public interface IOdnoklassnikiRegisterResponseProcessor : IApiResponseProcessor<RegisterResponse>
    {
    }
}
