using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Model.Dto.V2;
using BonusGame.Api.Service.V1;
using BonusGame.Api.Service.V2;
using BRITEVEX.Contracts.Session;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BonusGame.Api.Service
{
    /// <summary>
    /// The bonus game service (stage_data:bonuscore_service_path): the player's open bonus games of a type, a game's
    /// state (its preview) and a pick in it, answered in the first version's shapes or in the second version's shapes a
    /// game extends. The session's ids ride with each call, and the free flag with a game's calls. The list of a type is
    /// kept once it holds games, for the callers that may use it, until a game of it is played or previewed again. The
    /// paths are not in the tree and were named to fit.
    /// </summary>
    public class BonusGameServiceApi : IBonusGameServiceInfoApi, IBonusGameServiceV1Api, IBonusGameServiceV2Api
    {
        private const string GamesEndPoint = "bonusgame/games";
        private const string GameEndPoint = "bonusgame/game";

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly Dictionary<string, BonusGameApiDescriptionDto> _gamesByType = new Dictionary<string, BonusGameApiDescriptionDto>();
        private readonly object _lock = new object();

        public BonusGameServiceApi(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public async Task<BonusGameApiDescriptionDto> GetBonusGameInfos(string type, bool useCached)
        {
            lock (_lock)
            {
                if (useCached && _gamesByType.TryGetValue(type, out var cached))
                    return cached;
            }

            var description = await _requestConveyor.MakeRequest<BonusGameApiDescriptionDto>(
                new RpcAddress(ServerCommunicator.BonusGame, $"{GamesEndPoint}/{type}", RequestPlacement.Query, HttpMethod.Get),
                () => SessionFields().Fields,
                new RequestExecutionParams(true));

            lock (_lock)
            {
                if (description?.games != null && description.games.Length > 0)
                    _gamesByType[type] = description;
                else
                    _gamesByType.Remove(type);
            }
            return description;
        }

        public Task<BonusGameApiPreviewDto> GetGamePreview(string gameId, bool isFree) => Preview<BonusGameApiPreviewDto>(gameId, isFree);

        public Task<BonusGameApiPlayDto> PlayBonusGame(string gameId, int pickedItemId, bool isFree) => Play<BonusGameApiPlayDto>(gameId, pickedItemId, isFree);

        Task<T> IBonusGameServiceV2Api.GetGamePreview<T>(string gameId, bool isFree) => Preview<T>(gameId, isFree);

        Task<T> IBonusGameServiceV2Api.PlayBonusGame<T>(string gameId, int pickedItemId, bool isFree) => Play<T>(gameId, pickedItemId, isFree);

        private Task<T> Preview<T>(string gameId, bool isFree) where T : class
        {
            ForgetListsWith(gameId);
            return _requestConveyor.MakeRequest<T>(
                new RpcAddress(ServerCommunicator.BonusGame, $"{GameEndPoint}/{gameId}", RequestPlacement.Query, HttpMethod.Get),
                () => SessionFields().WithField("isFree", isFree).Fields,
                new RequestExecutionParams(true));
        }

        private Task<T> Play<T>(string gameId, int pickedItemId, bool isFree) where T : class
        {
            ForgetListsWith(gameId);
            return _requestConveyor.MakeRequest<T>(
                new RpcAddress(ServerCommunicator.BonusGame, $"{GameEndPoint}/{gameId}/{pickedItemId}", RequestPlacement.Body, HttpMethod.Post),
                () => SessionFields().WithField("isFree", isFree).Fields,
                new RequestExecutionParams(true));
        }

        private UniformRequest SessionFields() =>
            new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId);

        private void ForgetListsWith(string gameId)
        {
            lock (_lock)
            {
                foreach (var type in _gamesByType.Where(t => t.Value.games.Any(g => g.gameId == gameId)).Select(t => t.Key).ToList())
                    _gamesByType.Remove(type);
            }
        }
    }
}
