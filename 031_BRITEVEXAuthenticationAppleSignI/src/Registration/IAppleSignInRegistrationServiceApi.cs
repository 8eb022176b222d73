/*
 * Sends the Apple Sign In registration request and yields the raw ApiResponse carrying a
 * RegisterResponse body.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Authentication.AppleSignIn.Registration.Model.Dto;

namespace BRITEVEX.Authentication.AppleSignIn.Registration
{
    public interface IAppleSignInRegistrationServiceApi
    {
        Task<ApiResponse<RegisterResponse>> Register();
    }
}
