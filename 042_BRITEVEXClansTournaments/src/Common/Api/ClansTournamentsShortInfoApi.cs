/*
 * Fetches short tournament info, entries that each hold a rank, with a GET request to
 * clan/{clanId}/tournaments/shortInfo, so clanId abc gives clan/abc/tournaments/shortInfo. It uses
 * the same server path setting as the full-info API, so both calls reach one server. The body is
 * an empty UniformRequest, and the response is parsed as an array of ClansTournamentsShortInfoDto.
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
  public class ClansTournamentsShortInfoApi : IClansTournamentsShortInfoApi
  {
    private readonly IRequestConveyor _requestConveyor;
    private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _serverCommunicator;

    public ClansTournamentsShortInfoApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder builder)
    {
      this._requestConveyor = requestConveyor;
      this._serverCommunicator = builder.Build("stage_data:clans_tournaments_server_path", ServerCommunicatorType.Rest);
    }

    public Task<ClansTournamentsShortInfoDto[]> GetTournamentsShortInfo(string clanId) => this._requestConveyor.MakeRequest<ClansTournamentsShortInfoDto[]>(new RpcAddress(this._serverCommunicator, "clan/" + clanId + "/tournaments/shortInfo", RequestPlacement.Query, HttpMethod.Get), () => new UniformRequest(), new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
  }
}
