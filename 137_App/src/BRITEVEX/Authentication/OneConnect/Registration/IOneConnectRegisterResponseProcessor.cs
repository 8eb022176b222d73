using BRITEVEX.Authentication.OneConnect.Registration.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.OneConnect.Registration
{
    /// <summary>A OneConnect registration reply read as its data or a mapped exception.</summary>
    public interface IOneConnectRegisterResponseProcessor : IApiResponseProcessor<RegisterResponse>
    {
    }
}
