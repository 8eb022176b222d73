using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Authentication.OneConnect.Connect.Model.Dto;

namespace BRITEVEX.Authentication.OneConnect.Connect
{
    /// <summary>The connect call (the player's OneConnect account to the session's account); the raw response.</summary>
    public interface IOneConnectConnectServiceApi
    {
        Task<ApiResponse<ConnectResponse>> Connect();
    }
}
