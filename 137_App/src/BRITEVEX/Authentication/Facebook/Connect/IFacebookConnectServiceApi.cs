using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Authentication.Facebook.Connect.Model.Dto;

namespace BRITEVEX.Authentication.Facebook.Connect
{
    /// <summary>The Facebook connect call; its raw reply is for the caller to read.</summary>
    public interface IFacebookConnectServiceApi
    {
        Task<ApiResponse<ConnectResponse>> Connect();
    }
}
