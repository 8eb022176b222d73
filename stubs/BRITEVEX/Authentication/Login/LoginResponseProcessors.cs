// Stand-in for the response processor contracts of 030's login service (BRITEVEX.Authentication.Login:
// ILoginResponseProcessor, IRefreshResponseProcessor, IMeResponseProcessor), which 030's processors implement and
// LoginService takes: each turns the raw reply of its call into the call's data or a mapped exception.
using BRITEVEX.Authentication.Login.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Login
{
    public interface ILoginResponseProcessor : IApiResponseProcessor<LoginResponse>
    {
    }

    public interface IRefreshResponseProcessor : IApiResponseProcessor<RefreshResponse>
    {
    }

    public interface IMeResponseProcessor : IApiResponseProcessor<MeResponse>
    {
    }
}
