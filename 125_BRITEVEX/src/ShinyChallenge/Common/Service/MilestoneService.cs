/*
 * Fetches the user's milestone progress for an album from a server endpoint. The communicator and
 * RPC address are built once in the constructor and reused for every call. The request body comes
 * from a delegate handed to the request conveyor.
 */
using ApiCommunication.Network;
using SF.Common.Dal.Communicators;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.ShinyChallenge.Common.Service.Dto;
using System.Threading.Tasks;
using System;
using Core.Http;

namespace BRITEVEX.ShinyChallenge.Common.Service
{
    internal class MilestoneService : IMilestoneService
    {
        private readonly RpcAddress _rpc;
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public MilestoneService(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder) {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            // The communicator is built once from this key and the Shiny communicator type, so
            // every request from this instance goes to the same endpoint.
            IServerCommunicator server = communicatorBuilder.Build("stage_data:milestone_service_path", ServerCommunicatorType.Shiny);

            _rpc = new RpcAddress(
                server,
                "SHINY_CHALLENGE",
                RequestPlacement.URLPath,
                HttpMethod.GET
            );
        }

        public Task<MilestoneUserStateDto> GetMilestoneProgress(int albumId) {
            // The delegate reads the session and user ids when it is invoked, not when
            // GetMilestoneProgress is called. The album id is sent under the field name groupId.
            Func<object> requestObject = () => new UniformRequest()
                                                    .WithSessionIdUnderscore(_gameSession.SessionId)
                                                    .WithUserIdUnderscore(_gameSession.UserId)
                                                    .WithField("groupId", albumId);

            return _requestConveyor.MakeRequest<MilestoneUserStateDto>(_rpc, requestObject, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
        }
    }
}
