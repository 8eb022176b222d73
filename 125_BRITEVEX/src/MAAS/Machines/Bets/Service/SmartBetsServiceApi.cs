/*
 * Wraps the smart-bets endpoint. The constructor builds the server communicator and a GET RPC
 * address once, and GetUpdatedBets sends a request through the conveyor and deserializes the reply
 * as SmartBetsServiceResponseModel.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Contracts.Api;
using BRITEVEX.MAAS.Machines.Bets.Model;

namespace BRITEVEX.MAAS.Machines.Bets.Service
{
    public class SmartBetsServiceApi : ISmartBetsServiceApi
    {
        private readonly IServerCommunicatorBuilder _serverCommunicatorBuilder;
        private readonly ISmartBetsRequestFactory _requestFactory;
        private readonly IRequestConveyor _requestConveyor;
        private readonly RpcAddress _updateBetsRpc;

        public SmartBetsServiceApi(
            IServerCommunicatorBuilder serverCommunicatorBuilder,
            ISmartBetsRequestFactory requestFactory,
            IRequestConveyor requestConveyor)
        {
            _requestConveyor = requestConveyor;
            _requestFactory = requestFactory;
            _serverCommunicatorBuilder = serverCommunicatorBuilder;
            // Built once per instance, and every later GetUpdatedBets call reuses it through
            // _updateBetsRpc.
            var serverCommunicator = 
                _serverCommunicatorBuilder.Build(
                    "stage_data:smart_bets_service_path",
                    ServerCommunicatorType.MachinesBackup);
            // Request data is placed in the header, and WithExpectNonSuccessStatusCode is set on
            // the address.
            _updateBetsRpc = new RpcAddress(
                    serverCommunicator,
                    "smart-bets/external/bets/v3",
                    RequestPlacement.Header,
                    HttpMethod.Get)
                .WithExpectNonSuccessStatusCode();
        }

        public Task<SmartBetsServiceResponseModel> GetUpdatedBets()
        {
            // The factory's Create is passed as a delegate rather than as its result, so the
            // conveyor builds the userId and machineId fields itself each time it sends.
            return _requestConveyor.MakeRequest<SmartBetsServiceResponseModel>(
                _updateBetsRpc,
                _requestFactory.Create,
                new RequestExecutionParams(true, true),
                JsonConvert.SerializeObject,
                "application/x-www-form-urlencoded");
        }
    }
}
