/*
 * Wraps the two ClanChests reward calls on the shared request conveyor. A GET of "reward" returns
 * the pending cycle-finish rewards as an array, and a POST of "reward/{rewardId}" collects one of
 * them. Both send an empty UniformRequest and pass true to RequestExecutionParams.
 */
namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Api {
  using System.Threading.Tasks;
  using ApiCommunication.API.Infra.Conveyor;
  using ApiCommunication.Network;
  using ClanChestsCycleFinish.Api;
  using Core.Http;
  using SF.Common.Dal.Communicators;
  using SF.Common.Dal.Model.UniformRequest;

  public class ClanChestsCycleFinishApi : IClanChestsCycleFinishApi {
    private const string ClanChestsFinisEndpoint = "reward";

    private readonly IRequestConveyor _requestConveyor;

    public ClanChestsCycleFinishApi(IRequestConveyor requestConveyor) {
      _requestConveyor = requestConveyor;
    }

    public Task<Dto.ClanChestsCycleFinishDto[]> GetChestsCycleRewards() {
      var request = new RpcAddress(ServerCommunicator.ClanChests, ClanChestsFinisEndpoint, RequestPlacement.UrlPath, HttpMethod.Get);

      return _requestConveyor.MakeRequest<Dto.ClanChestsCycleFinishDto[]>(request, () => new UniformRequest(), new RequestExecutionParams(true));
    }

    /// <summary>
    /// For rewardId "r1" the path becomes "reward/r1". The address is marked to expect null data,
    /// so the result is typed as object and its payload is not used. Unlike the fetch, this call
    /// goes through MakeRequestSafe with an extra numeric argument.
    /// </summary>
    public Task<UniformResponse<object>> CollectChestsCycleRewards(string rewardId) {
      var requestAddress = 
          new RpcAddress(ServerCommunicator.ClanChests, $"reward/{rewardId}", RequestPlacement.UrlPath, HttpMethod.Post)
              .WithExpectNullData();
      return _requestConveyor.MakeRequestSafe<object>(requestAddress, () => new UniformRequest(), new RequestExecutionParams(true), 2860002);
    }
  }
} // namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Api
