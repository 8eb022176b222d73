/*
 * Sends the collect rewards request for a clan group to the stage server, whose path is read from
 * a configuration key. CollectRewards posts an empty uniform request to the group's collect route,
 * expects no data back, and goes through the request conveyor's safe request call.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;

namespace BRITEVEX.ClansTournaments.WinPopupShared.Api
{
    public class ClansTournamentsWinCollectApi : IClansTournamentsWinCollectApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicator _serverCommunicator;

        public ClansTournamentsWinCollectApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder builder)
        {
            _requestConveyor = requestConveyor;
            _serverCommunicator = builder.Build("stage_data:clans_tournaments_server_path", ServerCommunicatorType.StageServer);
        }

        public Task<UniformResponse<object>> CollectRewards(string clanGroupId)
        {
            // Example: a clanGroupId of g1 gives the route group/g1/collect, sent as a POST with
            // the request placed in the content.
            var rpc = new RpcAddress(_serverCommunicator, $"group/{clanGroupId}/collect", RequestPlacement.Content, HttpMethod.POST)
                .WithExpectNullData();

            return _requestConveyor.MakeRequestSafe<object>(rpc,
                () => new UniformRequest(),
                new RequestExecutionParams(true));
        }
    }
}
