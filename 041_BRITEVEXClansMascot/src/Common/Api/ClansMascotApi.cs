/*
 * Fetches mascot info for a clan from the server through the shared request conveyor. The server
 * communicator is built once in the constructor and reused by every request.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.ClansMascot.Common.Dto;

namespace BRITEVEX.ClansMascot.Common.Api
{
    internal class ClansMascotApi : IClansMascotApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _serverCommunicator;
        public ClansMascotApi(
            IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder builder)
        {
            _requestConveyor = requestConveyor;
            _serverCommunicator = builder.Build(
            "stage_data:clans_mascot_server_path",
            ServerCommunicatorType.PB);
            
        }
        public Task<ClansMascotInfoDto> GetClansMascotInfo(string clanId)
        {
            // Each call builds an address with path clan/{clanId}, HTTP POST and a factory giving
            // a fresh empty UniformRequest; for clan id 42 the path is clan/42.
            var rpcAddress = new RpcAddress(_serverCommunicator, $"clan/{clanId}", RequestPlacement.Get, HttpMethod.Post);
            return _requestConveyor.MakeRequest<ClansMascotInfoDto>(rpcAddress, () => new UniformRequest(), new RequestExecutionParams(true));
        }
        
    }
}
