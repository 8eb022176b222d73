using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Authentication.OneConnect.Registration.Model.Dto;

namespace BRITEVEX.Authentication.OneConnect.Registration
{
    /// <summary>The registration call at the registration service; the raw response, for the caller to process.</summary>
    public interface IOneConnectRegistrationServiceApi
    {
        Task<ApiResponse<RegisterResponse>> Register();
    }
}
