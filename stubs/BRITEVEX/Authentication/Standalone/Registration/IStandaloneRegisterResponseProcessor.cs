// Stand-in for BRITEVEX.Authentication.Standalone.Registration.IStandaloneRegisterResponseProcessor, which 034's
// StandaloneRegisterResponseProcessor implements: a device registration reply read as its data or a mapped exception.
using BRITEVEX.Authentication.Standalone.Registration.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Standalone.Registration
{
    public interface IStandaloneRegisterResponseProcessor : IApiResponseProcessor<RegisterResponse>
    {
    }
}
