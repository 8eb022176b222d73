using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Authentication.Odnoklassniki.Registration.Model.Dto;

namespace BRITEVEX.Authentication.Odnoklassniki.Registration
{
    /// <summary>The registration call at the service the host names; the raw response, for the caller to process.</summary>
    public interface IOdnoklassnikiRegistrationServiceApi
    {
        Task<ApiResponse<RegisterResponse>> Register(string host);
    }
}
