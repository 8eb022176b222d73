/*
 * Declares three remote calls that each return a DTO wrapped in an ApiResponse: Login takes a
 * registration session, Refresh a refresh token, and GetMe a session token.
 */
using ApiCommunication.Network;
using BRITEVEX.Authentication.Login.Model.Dto;
using BRITEVEX.Authentication.Registration.Model;
using System.Threading.Tasks;

namespace BRITEVEX.Authentication.Login.Api
{
    public interface ILoginServiceApi
    {
        Task<ApiResponse<LoginResponse>> Login(RegistrationSession registrationSession);

        Task<ApiResponse<RefreshResponse>> Refresh(string refreshToken);

        Task<ApiResponse<MeResponse>> GetMe(string sessionToken);
    }
}
