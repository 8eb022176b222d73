/*
 * Wraps the time challenges HTTP endpoints behind ITimeChallengesApi by sending requests through
 * the shared request conveyor. The constructor builds one game api communicator from the
 * configured service path. Both methods address endpoints under it by feature name and send the
 * current user and session ids form-encoded.
 */
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using SM.Newtonsoft.RemoteConfiguration;
using BRITEVEX.TimeChallenges.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.TimeChallenges.API
{
    public class TimeChallengesApi : ITimeChallengesApi
    {
        private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _communicator;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public TimeChallengesApi(IServerCommunicatorBuilder serverCommunicatorBuilder,
            IRequestConveyor requestConveyor,
            IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            _communicator = serverCommunicatorBuilder.Build("stage_data:time_challenges_service_path",ServerCommunicatorType.GameApi);
        }

        /// <summary>
        /// Issues GET {feature}/single, so feature "daily" gives "daily/single". The body is built
        /// by a lambda, so UserId and SessionId are read each time it is invoked, not when this
        /// method is called.
        /// </summary>
        public Task<TimeChallengeInfoDto> GetInfo(string feature) =>
            _requestConveyor.MakeRequest<TimeChallengeInfoDto>(
                new RpcAddress(_communicator, $"{feature}/single", RequestPlacement.Absolute, HttpMethod.Get),
                () => new UniformRequest()
                      .WithUserIdCamelCase(_gameSession.UserId)
                      .WithSessionIdCamelCase(_gameSession.SessionId),
                new RequestExecutionParams(true),
                null,
                "application/x-www-form-urlencoded");

        /// <summary>
        /// POSTs to {feature}/single/start with the challenge id added as challengeId; unlike
        /// GetInfo it passes false to RequestExecutionParams.
        /// </summary>
        public Task<TimeChallengeInfoDto> Start(string feature, string id) =>
            _requestConveyor.MakeRequest<TimeChallengeInfoDto>(
                new RpcAddress(_communicator, $"{feature}/single/start", RequestPlacement.Absolute, HttpMethod.Post),
                () => new UniformRequest()
                      .WithUserIdCamelCase(_gameSession.UserId)
                      .WithSessionIdCamelCase(_gameSession.SessionId)
                      .WithField("challengeId", id),
                new RequestExecutionParams(false),
                null,
                "application/x-www-form-urlencoded");
    }
}
