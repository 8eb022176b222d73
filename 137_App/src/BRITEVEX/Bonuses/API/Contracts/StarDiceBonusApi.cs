// Written from the program's callers: the legacy star dice bonus server calls on the game server (client API service),
// with the session's ids: POST star_dice_bonus/spin (the roll), POST star_dice_bonus/collect. The paths are not in the
// tree and were named to fit.
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Bonuses.API.Models.DiceBonus;
using BRITEVEX.Contracts.Session;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.Bonuses.API.Contracts
{
    public class StarDiceBonusApi : IStarDiceBonusApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public StarDiceBonusApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public Task<SpinStarDiceBonusResponse> SpinDiceBonus() => Post<SpinStarDiceBonusResponse>("star_dice_bonus/spin");

        public Task<CollectStarDiceBonusResponse> CollectDiceBonus() => Post<CollectStarDiceBonusResponse>("star_dice_bonus/collect");

        private Task<T> Post<T>(string path) where T : class =>
            _requestConveyor.MakeRequest<T>(
                new RpcAddress(ServerCommunicator.Infrastructure, path, RequestPlacement.Body, HttpMethod.Post),
                () => new UniformRequest().WithUserIdUnderscore(_gameSession.UserId).WithSessionIdUnderscore(_gameSession.SessionId),
                new RequestExecutionParams(false));
    }
}
