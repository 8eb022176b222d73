using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Authentication.Mailru.Connect.Model.Dto;

namespace BRITEVEX.Authentication.Mailru.Connect
{
    /// <summary>The connect call (the player's Mail.ru account to the session's account); the raw response.</summary>
    public interface IMailruConnectServiceApi
    {
        Task<ApiResponse<ConnectResponse>> Connect();
    }
}
