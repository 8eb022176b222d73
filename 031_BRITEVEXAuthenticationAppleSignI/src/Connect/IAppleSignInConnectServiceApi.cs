/*
 * Sends the Apple Sign In connect request and yields the raw ApiResponse, which
 * AppleSignInConnectService passes to the response processor.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Authentication.AppleSignIn.Connect.Model.Dto;

namespace BRITEVEX.Authentication.AppleSignIn.Connect
{
    public interface IAppleSignInConnectServiceApi
    {
        Task<ApiResponse<ConnectResponse>> Connect();
    }
}
