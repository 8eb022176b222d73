/*
 * Calls the level service through the request conveyor. The communicator is built once, from the
 * "stage_data:level_up_server_path" config key. Each call sends session id and user id as
 * form-urlencoded fields, with the endpoint name placed in the path. GetUserLevelInfo sends a GET
 * to "info". DoLevelUp sends a POST to "level-up" that also carries the level. Each reply is
 * returned as its DTO.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.UserInfo.Api.Dto;

namespace BRITEVEX.UserInfo.Api
{
    public class LevelServiceApi : ILevelServiceApi
    {
        private const string GetUserLevelInfoEndpoint = "info";
        private const string PostLevelUpEndpoint = "level-up";
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _levelService;

        public LevelServiceApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder serverCommunicatorBuilder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _levelService = serverCommunicatorBuilder.Build("stage_data:level_up_server_path",
                ServerCommunicatorType.Seoinsights);
        }

        public async Task<UserLevelInfoDto> GetUserLevelInfo()
        {
            // Fields come from a delegate, so session and user ids are read only when the conveyor
            // invokes it, not when this method starts.
            Func<object> requestFields =
                () =>
                    new UniformRequest()
                    .WithSessionIdCamelCase(_gameSession.SessionId)
                    .WithUserIdCamelCase(_gameSession.UserId).Fields;

            var rpcAddress = new RpcAddress(_levelService, GetUserLevelInfoEndpoint, RequestPlacement.Path, HttpMethod.Get);

            // ConfigureAwait(false) lets the continuation, and so the return, run without the
            // captured synchronization context.
            var userLevelInfoDto = await _requestConveyor.MakeRequest<UserLevelInfoDto>(rpcAddress, 
                requestFields, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded")
                .ConfigureAwait(continueOnCapturedContext: false);

            return userLevelInfoDto;
        }

        public async Task<UserLevelUpDto> DoLevelUp(int level)
        {
            // The level goes out as text, so level 12 is sent as "12".
            Func<object> requestFields =
                () =>
                    new UniformRequest()
                    .WithSessionIdCamelCase(_gameSession.SessionId)
                    .WithUserIdCamelCase(_gameSession.UserId)
                    .WithField("level", level.ToString()).Fields;

            var rpcAddress = new RpcAddress(_levelService, PostLevelUpEndpoint, RequestPlacement.Path,
                HttpMethod.Post);

            var userLevelInfoDto = await _requestConveyor.MakeRequest<UserLevelUpDto>(rpcAddress,
                requestFields, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded")
                .ConfigureAwait(continueOnCapturedContext: false);

            return userLevelInfoDto;
        }
    }
}
