using BRITEVEX.Authentication.Vkontakte.Registration.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Vkontakte.Registration
{
    /// <summary>An Vkontakte registration reply read as its data or a mapped exception.</summary>
    public interface IVkontakteRegisterResponseProcessor : IApiResponseProcessor<RegisterResponse>
    {
    }
}
