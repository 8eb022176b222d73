using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Authentication.Odnoklassniki.Connect.Model.Dto;

namespace BRITEVEX.Authentication.Odnoklassniki.Connect
{
    /// <summary>The connect call (the player's Odnoklassniki account to the session's account); the raw response.</summary>
    public interface IOdnoklassnikiConnectServiceApi
    {
        Task<ApiResponse<ConnectResponse>> Connect();
    }
}
