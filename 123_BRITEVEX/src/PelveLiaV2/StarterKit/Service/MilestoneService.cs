/*
 * Fetches the user's milestone progress from the server. The RPC address is built once in the
 * constructor from a communicator for the milestone service path, with the method name
 * COLLECTIBLES_SET_COMPLETION. Each call sends a uniform request with the session and user ids
 * through the request conveyor. The call is wrapped in two execution strategies: one returns on
 * recoverable exceptions and one returns on ApiResponseException.
 */
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core.Utils;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Utils;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsV2.StarterKit.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Service
{
    internal class MilestoneService : IMilestoneService
    {
        private readonly RpcAddress _setCmpletionRpc;
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IExecutionStrategies _executionStrategies;

        public MilestoneService(
            IGameSession gameSession,
            IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder communicatorBuilder,
            IExecutionStrategies executionStrategies)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            // Built once, so every GetMilestoneProgress call reuses the same communicator and RPC
            // address.
            var communicator = communicatorBuilder.Build("stage_data:milestone_service_path", ServerCommunicatorType.Application);
            _setCmpletionRpc = new RpcAddress(communicator, "COLLECTIBLES_SET_COMPLETION");
            _executionStrategies = executionStrategies;
        }

        public async Task<MilestoneUserStateDto> GetMilestoneProgress(CancellationToken token)
        {
            // A local function passed as a factory, so the session and user ids are read each time
            // the conveyor invokes it, not when this method is entered.
            object Request()
            {
                return new UniformRequest()
                    .WithSessionIdUnderscore(_gameSession.SessionId)
                    .WithUserIdUnderscore(_gameSession.UserId);
            }

            return await Exec.AsyncBlock(
                    () =>
                    {
                        return _requestConveyor.MakeRequest<MilestoneUserStateDto>(
                            _setCmpletionRpc,
                            Request,
                            new RequestExecutionParams(true));
                    })
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, MilestoneUserStateDto>(func))
                .Build();
        }
    }
}
