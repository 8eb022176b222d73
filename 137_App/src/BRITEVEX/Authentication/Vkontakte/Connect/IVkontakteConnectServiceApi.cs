using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Authentication.Vkontakte.Connect.Model.Dto;

namespace BRITEVEX.Authentication.Vkontakte.Connect
{
    /// <summary>The connect call (the player's Vkontakte account to the session's account); the raw response.</summary>
    public interface IVkontakteConnectServiceApi
    {
        Task<ApiResponse<ConnectResponse>> Connect();
    }
}
