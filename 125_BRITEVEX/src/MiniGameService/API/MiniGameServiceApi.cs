/*
 * Calls the mini-game server through the MiniGame communicator. Reading the games of a type and
 * reading a game's preview use GET with query parameters, while playing a game uses POST with body
 * parameters. Every request puts its path under client/game, asks the conveyor to retry, sends
 * form-urlencoded content and takes the user and session ids from GetCommonRequestConfig. Each
 * method returns the conveyor's task typed to its response DTO.
 */
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using System;
using System.Threading.Tasks;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.MiniGameService.API.Model.Dto;

namespace BRITEVEX.MiniGameService.API
{
    using static Core.Http.RequestPlacement;
    using static Core.Http.HttpMethod;

    public class MiniGameServiceApi : IMiniGameServiceApi
    {
        #region  Constants
        private const string MiniGameEndPoint = "client/game";
        #endregion Constants

        #region Fields
        /// <summary>
        /// Source of the user and session ids sent with every request.
        /// </summary>
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        #endregion Fields
        
        #region Constructor
        public MiniGameServiceApi(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }
        #endregion Constructor
        
        #region  Public Methods
        /// <summary>
        /// The path is client/game/{gameType}, so gameType spin gives client/game/spin.
        /// </summary>
        public Task<MiniGameServiceApiDescriptionDto> GetMiniGameInfos(string gameType)
        {
            var address = new RpcAddress(
                ServerCommunicator.MiniGame, $"{MiniGameEndPoint}/{gameType}", Query, GET);
            return _requestConveyor.MakeRequest<MiniGameServiceApiDescriptionDto>(
                address, GetCommonRequestConfig(),
                new RequestExecutionParams(wrapWithRetry: true),
                contentType: "application/x-www-form-urlencoded");
        }
        
        /// <summary>
        /// Adds gameId as a second segment: spin and 7 give client/game/spin/7.
        /// </summary>
        public Task<MiniGameServiceApiPreviewDto> GetGamePreview(string gameType, string gameId)
        {
            var address = new RpcAddress(
                ServerCommunicator.MiniGame, $"{MiniGameEndPoint}/{gameType}/{gameId}", Query, GET);
            return _requestConveyor.MakeRequest<MiniGameServiceApiPreviewDto>(
                address, GetCommonRequestConfig(),
                new RequestExecutionParams(wrapWithRetry: true),
                contentType: "application/x-www-form-urlencoded");
        }
        
        /// <summary>
        /// Uses the same path as GetGamePreview, but sends a POST with body parameters and no
        /// picked item.
        /// </summary>
        public Task<MiniGameServiceApiPlayDto> PlayRandomGame(string gameType, string gameId)
        {
            var address = new RpcAddress(
                ServerCommunicator.MiniGame, $"{MiniGameEndPoint}/{gameType}/{gameId}", Body, POST);
            return _requestConveyor.MakeRequest<MiniGameServiceApiPlayDto>(
                address, GetCommonRequestConfig(),
                new RequestExecutionParams(wrapWithRetry: true),
                contentType: "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// The picked item id becomes a third segment: spin, 7 and 3 give client/game/spin/7/3.
        /// </summary>
        public Task<MiniGameServiceApiPlayDto> PlayManualGame(string gameType, string gameId, int pickedItemId)
        {
            var address = new RpcAddress(
                ServerCommunicator.MiniGame, $"{MiniGameEndPoint}/{gameType}/{gameId}/{pickedItemId}", Body, POST);
            return _requestConveyor.MakeRequest<MiniGameServiceApiPlayDto>(
                address, GetCommonRequestConfig(), 
                new RequestExecutionParams(wrapWithRetry: true),
                contentType: "application/x-www-form-urlencoded");
        }
        #endregion Public Methods
        
        #region Private Members
        /// <summary>
        /// Returns a factory rather than the fields, so the user and session ids are read each time
        /// the conveyor invokes it, not when the request method is called.
        /// </summary>
        private Func<object> GetCommonRequestConfig() =>
            () => new UniformRequest()
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .Fields;
        
        #endregion Private Members
    }
}
