using BRITEVEX.Authentication.Mailru.Registration.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Mailru.Registration
{
    /// <summary>A Mail.ru registration reply read as its data or a mapped exception.</summary>
    public interface IMailruRegisterResponseProcessor : IApiResponseProcessor<RegisterResponse>
    {
    }
}
