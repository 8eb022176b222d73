/*
 * Accepts or rejects a candidate's request to join the current user's clan. The constructor builds
 * a secondary server communicator from a configuration key. Each call builds a fresh address on
 * that communicator and passes it to the clans API, which returns the outcome together with an
 * error code.
 */
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Interfaces.Api;
using BRITEVEX.Clans.Arena.Model.Dto;
using BRITEVEX.Contracts.Api;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Core.Http;

namespace BRITEVEX.Clans.Arena.Api
{
  public class ClanJoinConfirmApi : IClanJoinConfirmApi
  {
    private readonly IClansApi _clanApi;
    private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _serverCommunicatorV2;

    public ClanJoinConfirmApi(IServerCommunicatorBuilder builder, IClansApi clanApi)
    {
      _clanApi = clanApi;
      _serverCommunicatorV2 = builder.Build("stage_data:clans_service_path_v2", ServerCommunicatorType.Secondary);
    }

    public Task<UniformResponse<ClanResponseWithErrorCodeDto>> SendJoinConfirmation(string candidateUserId, JoinRequestDecision joinRequestDecision)
    {
      var acceptRoute = $"public/v2/clans/my/members/{candidateUserId}/confirm";
      var rejectRoute = $"public/v2/clans/my/members/{candidateUserId}/reject";

      // Any decision other than Accepted takes the reject route, not just an explicit rejection.
      var route = joinRequestDecision == JoinRequestDecision.Accepted ? acceptRoute : rejectRoute;
      
      var rpcAddress = new RpcAddress(_serverCommunicatorV2, route, RequestPlacement.Proxy, HttpMethod.Post).WithExpectNonSuccessStatusCode().WithExpectNullData().WithNoCache();
      return _clanApi.MakeRequestWithErrorCode(rpcAddress);
    }
  }
}
