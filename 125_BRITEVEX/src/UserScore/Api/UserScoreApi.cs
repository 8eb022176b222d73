/*
 * Fetches the current user's coin balance from the server. GetUserBalance builds a POST address
 * from a path the communicator builder returns for a config key, the "coins" method and a body
 * placement. It hands that address to the request conveyor with a factory for the form fields and
 * returns the conveyor's result typed as UserBalanceInfoDto.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.UserScore.Api.Dto;

namespace BRITEVEX.UserScore.Api
{
    public class UserScoreApi : IUserScoreApi
    {
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicatorBuilder _communicatorBuilder;

        public UserScoreApi(IGameSession gameSession, IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder communicatorBuilder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _communicatorBuilder = communicatorBuilder;
        }

        public async Task<UserBalanceInfoDto> GetUserBalance()
        {
            var communicationAddress = new RpcAddress(
                _communicatorBuilder.Build("stage_data:user_score_service_path"),
                "coins",
                RequestPlacement.HttpBody,
                HttpMethod.Post);

            // The fields are built inside a lambda, so UserId and SessionId are read from the
            // session whenever the conveyor invokes it, not when GetUserBalance starts.
            Func<object> dataCreator = () => new UniformRequest()
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .Fields;

            // The body is sent form-urlencoded, so the uniform request's fields go as key-value
            // pairs rather than JSON.
            return await _requestConveyor.MakeRequest<UserBalanceInfoDto>(
                communicationAddress,
                dataCreator,
                new RequestExecutionParams(true),
                contentType: "application/x-www-form-urlencoded"
            ).ConfigureAwait(false);
        }
    }
}
