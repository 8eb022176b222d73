/*
 * Fetches full tournament info for one clan with a GET request to clan/{clanId}/tournaments, so
 * clanId abc gives clan/abc/tournaments. The request goes over a REST communicator whose server
 * path is read from the stage_data:clans_tournaments_server_path setting. It carries an empty
 * UniformRequest, and the response is read as an array of ClansTournamentInfoDto.
 */
using ApiCommunication.API.Dto.Boolean;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Api.DTO;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.ClansTournaments.Common.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.ClansTournaments.Common.Api
{
  public class ClansTournamentsApi : IClansTournamentsApi
  {
    private readonly IRequestConveyor _requestConveyor;
    private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _serverCommunicator;

    public ClansTournamentsApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder builder)
    {
      this._requestConveyor = requestConveyor;
      this._serverCommunicator = builder.Build("stage_data:clans_tournaments_server_path", ServerCommunicatorType.Rest);
    }

    public Task<ClansTournamentInfoDto[]> GetTournamentsInfo(string clanId) => this._requestConveyor.MakeRequest<ClansTournamentInfoDto[]>(new RpcAddress(this._serverCommunicator, "clan/" + clanId + "/tournaments", RequestPlacement.Query, HttpMethod.Get), () => new UniformRequest(), new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
  }
}
