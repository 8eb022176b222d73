/*
 * Declares the two server calls, plain connect and force link, each returning a ConnectResponse
 * wrapped in an ApiResponse.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;

namespace BRITEVEX.Authentication.Standalone.Connect
{
    public interface IStandaloneConnectServiceApi 
    {
        Task<ApiResponse<Model.Dto.ConnectResponse>> Connect();

        Task<ApiResponse<Model.Dto.ConnectResponse>> ForceLink();
    }
}
