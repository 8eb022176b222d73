using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Authentication.Vkontakte.Registration.Model.Dto;

namespace BRITEVEX.Authentication.Vkontakte.Registration
{
    /// <summary>The registration call; the raw response, for the caller to process.</summary>
    public interface IVkontakteRegistrationServiceApi
    {
        Task<ApiResponse<RegisterResponse>> Register();
    }
}
