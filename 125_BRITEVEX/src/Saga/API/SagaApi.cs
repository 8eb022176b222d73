/*
 * Sends the saga feature's server requests and returns typed results as tasks. Each public method
 * makes a request factory, pairs a relative endpoint with the communicator built once in the
 * constructor, and passes both to the request conveyor with initRequest set. The info reads fill
 * endpoint templates with string.Format. ProceedStep, CollectMandatoryReward and OpenGate are sent
 * as POST. Every request reads its session and user ids from the shared game session.
 */
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Saga.Dto;
using System.Threading.Tasks;
using HttpMethod = Core.Http.HttpMethod;

namespace BRITEVEX.Saga.API
{
    public class SagaApi : ISagaApi
    {
        /// <summary>
        /// Retrieves user's lobby info.
        /// </summary>
        public const string LobbyEndpoint = "saga/info";

        /// <summary>
        /// For example, world "w1" gives "world/w1/info".
        /// </summary>
        public const string WorldEndpointTemplate = "world/{0}/info";
        /// <summary>
        /// {0} is the world id and {1} is the island id, so "w1" and "i2" give
        /// "world/w1/island/i2/info".
        /// </summary>
        public const string IslandEndpointTemplate = "world/{0}/island/{1}/info";
        /// <summary>
        /// {2} is the step id that CollectMandatoryReward receives.
        /// </summary>
        public const string CollectMandatoryRewardTemplate = "world/{0}/island/{1}/prize/{2}/collect";

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        /// <summary>
        /// Built once and shared by every call, so all endpoints below are resolved against the
        /// same service path.
        /// </summary>
        private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _serverCommunicator;

        public SagaApi(IRequestConveyor requestConveyor, IGameSession gameSession, IServerCommunicatorBuilder communicatorBuilder)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            // The base path comes from the config key "stage_data:saga_service_path" and uses the
            // Dynamic communicator type.
            _serverCommunicator = communicatorBuilder.Build("stage_data:saga_service_path", ServerCommunicatorType.Dynamic);
        }

        public Task<SagaLobbyInfoDto> GetSagaLobbyInfo()
        {
            // A factory is passed rather than a finished request, so the session and user ids are
            // read only when the conveyor invokes it.
            var func = CreateRequest();

            var address = new RpcAddress(_serverCommunicator, LobbyEndpoint);

            // Every method in this class uses the same execution params, with initRequest true.
            return _requestConveyor.MakeRequest<SagaLobbyInfoDto>(address, func,
                new RequestExecutionParams(initRequest: true));
        }

        public Task<SagaWorldInfoDto> GetSagaWorldInfo(string worldId)
        {
            var func = CreateRequest();

            var endpoint = string.Format(WorldEndpointTemplate, worldId);

            var address = new RpcAddress(_serverCommunicator, endpoint);

            return _requestConveyor.MakeRequest<SagaWorldInfoDto>(address, func,
                new RequestExecutionParams(initRequest: true)
            );
        }

        public Task<SagaIslandDto> GetSagaIslandInfo(string worldId, string islandId)
        {
            var func = CreateRequest();

            var endpoint = string.Format(IslandEndpointTemplate, worldId, islandId);

            var address = new RpcAddress(_serverCommunicator, endpoint);

            return _requestConveyor.MakeRequest<SagaIslandDto>(address, func,
                new RequestExecutionParams(initRequest: true)
            );
        }

        public Task<SagaProceedDto> ProceedStep(string islandId, string stepId)
        {
            var func = CreateRequest();

            // Built by concatenation and without a world id, so island "i3" and step "s2" give
            // "/island/i3/step/s2/proceed".
            var endpoint = "/island/" + islandId + "/step/" + stepId + "/proceed";

            // POST, like the other two calls that change progress. The info reads set no method.
            var address = new RpcAddress(_serverCommunicator, endpoint, method: HttpMethod.Post);

            return _requestConveyor.MakeRequest<SagaProceedDto>(address, func,
                new RequestExecutionParams(initRequest: true)
            );
        }

        public Task<SagaMandatoryRewardResultDto> CollectMandatoryReward(string worldId, string islandId, string stepId)
        {
            var func = CreateRequest();

            // World "w1", island "i2" and step "s5" give "world/w1/island/i2/prize/s5/collect".
            var endpoint = string.Format(CollectMandatoryRewardTemplate, worldId, islandId, stepId);

            var address = new RpcAddress(_serverCommunicator, endpoint, method: HttpMethod.Post);

            return _requestConveyor.MakeRequest<SagaMandatoryRewardResultDto>(address, func,
                new RequestExecutionParams(initRequest: true)
            );
        }

        public Task<SagaIslandDto> OpenGate(string worldId, string islandId, string gateStepId)
        {
            var func = CreateRequest();

            // World "w1", island "i2" and gate step "g1" give "/world/w1/island/i2/gate/g1/open".
            var endpoint = "/world/" + worldId + "/island/" + islandId + "/gate/" + gateStepId + "/open";

            var address = new RpcAddress(_serverCommunicator, endpoint, method: HttpMethod.Post);

            return _requestConveyor.MakeRequest<SagaIslandDto>(address, func,
                new RequestExecutionParams(initRequest: true)
            );
        }

        /// <summary>
        /// Each call of the returned delegate builds a new UniformRequest carrying the current
        /// session id and user id through the camel-case setters.
        /// </summary>
        private System.Func<object> CreateRequest()
        {
            return () => new UniformRequest()
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithUserIdCamelCase(_gameSession.UserId)
                ;
        }
    }
}
