/*
 * Sends the wild card requests to the mini-game server: listing games, fetching one game's full
 * info, and playing a chosen wedge. Every request carries the user id and session id from the game
 * session as form-encoded fields. The two reads return null when the execution strategy absorbs a
 * recoverable failure, so callers must handle null. The play call turns every non-success result
 * into an exception, and the expired-game error code maps to WildCardGameExpiredException.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core.Http;
using Core.Utils;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service.Dto;
using BRITEVEX.SlotoCardsV2.API.WildCard;
using SF.Common.Utils;
using Core.Ext;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service
{
    internal class WildCardService : IWildCardService
    {
        /// <summary>
        /// Base path shared by all three calls; game and wedge ids are appended as segments.
        /// Example: game "g1" and wedge 3 give client/game/wild-card/g1/3.
        /// </summary>
        private const string WildCardGameEndpoint = "client/game/wild-card";
        private const string FormContentType = "application/x-www-form-urlencoded";
        /// <summary>
        /// Passed to MakeRequestSafe in PlayGame, then compared with the response's ErrorCode to
        /// detect an expired game.
        /// </summary>
        private const long SorryGameExpiredErrorCode = 107001;

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IExecutionStrategies _executionStrategies;

        public WildCardService(
            IGameSession gameSession,
            IRequestConveyor requestConveyor,
            IExecutionStrategies executionStrategies)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _executionStrategies = executionStrategies;
        }

        public async Task<WildCardGamesBriefInfoDto> GetGamesInfo()
        {
            var request = _requestConveyor.MakeRequest<WildCardGamesBriefInfoDto>(
                new RpcAddress(ServerCommunicator.MiniGame, WildCardGameEndpoint),
                GetCommonRequestConfig(),
                new RequestExecutionParams(true),
                null,
                FormContentType);

            // A recoverable failure makes this return null rather than a DTO, so callers must
            // check the result.
            return await Exec.AsyncBlock(() => request)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();
        }

        public async Task<WildCardGameFullDto> GetGameFullInfo(string gameId)
        {
            var request = _requestConveyor.MakeRequest<WildCardGameFullDto>(
                new RpcAddress(ServerCommunicator.MiniGame, $"{WildCardGameEndpoint}/{gameId}"),
                GetCommonRequestConfig(),
                new RequestExecutionParams(true),
                null,
                FormContentType);

            return await Exec.AsyncBlock(() => request)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();
        }

        public async Task<WildCardGamePlayDto> PlayGame(string gameId, int wedgeId)
        {
            // Unlike the reads, this is a POST with the fields in the body. It goes through
            // MakeRequestSafe, whose result exposes the IsSuccessful, ErrorCode, ErrorDescription
            // and Data checked below.
            var request = _requestConveyor.MakeRequestSafe<WildCardGamePlayDto>(
                new RpcAddress(ServerCommunicator.MiniGame, $"{WildCardGameEndpoint}/{gameId}/{wedgeId}",
                    RequestPlacement.Body, HttpMethod.Post),
                GetCommonRequestConfig(),
                new RequestExecutionParams(true),
                new[] { SorryGameExpiredErrorCode });

            var uniformResponse = await Exec.AsyncBlock(() => request)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();

            // On a recoverable failure this yields null, which is reported as a failed play.
            if (uniformResponse == null)
            {
                throw new ApiResponseException("WildCard play request got no response.");
            }

            if (uniformResponse.IsSuccessful)
            {
                return uniformResponse.Data;
            }

            // The distinct exception type lets WildCardPresenter.OnException tell an expired game
            // apart and show the expired notice instead of the generic error.
            if (uniformResponse.ErrorCode == SorryGameExpiredErrorCode)
            {
                throw new WildCardGameExpiredException(uniformResponse.ErrorDescription);
            }

            // Any other error code fails with the server's description.
            throw new ApiResponseException(uniformResponse.ErrorDescription);
        }

        /// <summary>
        /// Returns a factory rather than the fields themselves, so the user and session ids are
        /// read from _gameSession whenever the delegate is invoked.
        /// </summary>
        private Func<object> GetCommonRequestConfig()
        {
            return () => new UniformRequest()
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .Fields;
        }
    }
}
