/*
 * Fetches one clan's chest cycle with a GET on the ClanChests communicator. The body is an empty
 * UniformRequest, and the reply is read as ClanChestsDto through the injected request conveyor.
 */
namespace BRITEVEX.Clans.Arena.Chests.Api {
  using System.Threading.Tasks;
  using ApiCommunication.API.Infra.Conveyor;
  using SF.Common.Dal.Communicators;
  using SF.Common.Dal.Model.UniformRequest;
  using ApiCommunication.Network;
  using Core.Http;
  using Model;

  public class ClanChestsApi : IClanChestsApi {
    private const string ChestsCycleEndpoint = "cycle/{0}";

    private readonly IRequestConveyor _requestConveyor;

    public ClanChestsApi(IRequestConveyor requestConveyor) {
      _requestConveyor = requestConveyor;
    }

    public Task<ClanChestsDto> GetChests(string clanId) {
      // The clan id is formatted into the path template, so clan id "abc" gives the path
      // "cycle/abc". The id is placed as is, with no escaping.
      var request = new RpcAddress(ServerCommunicator.ClanChests, 
                                     string.Format(ChestsCycleEndpoint, clanId), 
                                     RequestPlacement.UrlPath, 
                                     HttpMethod.Get);
 
      return _requestConveyor.MakeRequest<ClanChestsDto>(request, () => new UniformRequest(), new RequestExecutionParams(true));
    }
  }
} // namespace BRITEVEX.Clans.Arena.Chests.Api
