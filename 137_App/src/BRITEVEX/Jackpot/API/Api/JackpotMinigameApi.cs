// Written from the program's callers (the jackpot mini-game's creation command, the mini-game controller): the jackpot
// service's mini-game calls, asked on the communicator the tree maps to "stage_data:jackpot_server_path", as JackpotsApi
// asks its jackpots. The endpoints ("minigames/create", "minigames/play") and their fields are not in the tree and were
// named to fit (ours).
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Shared.Common.Model;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.Jackpot.API.Api
{
    public class JackpotMinigameApi : IJackpotMinigameApi
    {
        private static readonly RpcAddress CreateRpc =
            new RpcAddress(ServerCommunicator.JackPot, "minigames/create", RequestPlacement.Body, HttpMethod.Post);

        private static readonly RpcAddress PlayRpc =
            new RpcAddress(ServerCommunicator.JackPot, "minigames/play", RequestPlacement.Body, HttpMethod.Post);

        private readonly GameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public JackpotMinigameApi(GameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        /// <summary>Makes the mini-game of a jackpot won (the win's token, from the spin's answer).</summary>
        public Task<JackpotCreateMinigameResponse> CreateMinigame(string token) =>
            _requestConveyor.MakeRequest<JackpotCreateMinigameResponse>(CreateRpc, () => Request().WithField("token", token).Fields);

        /// <summary>Plays the mini-game made; the answer gives the amount won.</summary>
        public async Task<UniformResponse<JackpotPlayMinigameResponse>> PlayMinigame(long mini_game_id, int version) =>
            new UniformResponse<JackpotPlayMinigameResponse>(await _requestConveyor.MakeRequest<JackpotPlayMinigameResponse>(PlayRpc,
                () => Request().WithField("miniGameId", mini_game_id).WithField("version", version).Fields));

        private UniformRequest Request() => new UniformRequest()
            .WithUserIdCamelCase(_gameSession.Session.UserId)
            .WithSessionIdCamelCase(_gameSession.Session.SessionId);
    }
}
