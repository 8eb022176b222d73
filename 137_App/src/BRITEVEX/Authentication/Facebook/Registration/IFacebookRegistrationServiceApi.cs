using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Authentication.Facebook.Registration.Model.Dto;

namespace BRITEVEX.Authentication.Facebook.Registration
{
    /// <summary>The Facebook registration call; its raw reply is for the caller to read.</summary>
    public interface IFacebookRegistrationServiceApi
    {
        Task<ApiResponse<RegisterResponse>> Register();
    }
}
