/*
 * Sends clan content parts for moderation: Moderate wraps the given array in a request object and
 * posts it as JSON through the shared request conveyor to the "content/moderate" route of the
 * clans communicator.
 */
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using SF.Common.Dal.Communicators;
using BRITEVEX.Clans.Arena.Interfaces.Api;
using BRITEVEX.Clans.Arena.Model.ContentModerate.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Api
{
  public class ClanContentModerateApi : IClanContentModerateApi
  {
    private readonly IRequestConveyor _requestConveyor;
    /// <summary>
    /// Built once per instance, so every Moderate call reuses this POST address.
    /// </summary>
    private readonly RpcAddress _clanModerateRpc = new RpcAddress(ServerCommunicator.Clans, "content/moderate", RequestPlacement.Origin, HttpMethod.Post);

    public ClanContentModerateApi(IRequestConveyor requestConveyor)
    {
      _requestConveyor = requestConveyor;
    }

    public Task<ClanModerateResponse> Moderate(ClanContentPartDto[] content)
    {
      var requestDto = new ClanModerateRequest
      {
        content = new ClanContentDto{ parts = content }
      };

      // The factory lambda hands back the same request object each time it is invoked, and
      // Newtonsoft's SerializeObject turns it into the JSON body.
      return _requestConveyor.MakeRequest<ClanModerateResponse>(_clanModerateRpc, () => requestDto, new RequestExecutionParams(true), JsonConvert.SerializeObject, "application/json");
    }
  }
}
