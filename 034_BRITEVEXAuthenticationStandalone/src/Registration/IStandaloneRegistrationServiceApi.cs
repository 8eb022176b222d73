/*
 * Declares one asynchronous registration call that takes a host and a client type and returns
 * RegisterResponse inside an ApiResponse.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Authentication.Standalone.Registration.Model.Dto;

namespace BRITEVEX.Authentication.Standalone.Registration
{
    public interface IStandaloneRegistrationServiceApi 
    {
        Task<ApiResponse<RegisterResponse>> Register(string host, string clientType);
    }
}
