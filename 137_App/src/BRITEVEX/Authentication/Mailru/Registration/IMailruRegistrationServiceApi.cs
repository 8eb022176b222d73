using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Authentication.Mailru.Registration.Model.Dto;

namespace BRITEVEX.Authentication.Mailru.Registration
{
    /// <summary>The registration call at the registration service; the raw response, for the caller to process.</summary>
    public interface IMailruRegistrationServiceApi
    {
        Task<ApiResponse<RegisterResponse>> Register();
    }
}
