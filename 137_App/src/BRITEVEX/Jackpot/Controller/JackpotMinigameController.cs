using BRITEVEX.Jackpot.API.Api;
using BRITEVEX.Jackpot.API.Dto;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Jackpot.Controller
{
    /// <summary>
    /// The jackpot mini-game played after a jackpot win in a machine: once the server has made the mini-game
    /// (MinigameResponseTask), it is played on the server, and the controller completes with the coins it won (the
    /// caller credits them). No win (a failed request, or the controller stopped first) completes with none. It is
    /// played without a scene: the mini-game's own scene is not in the tree.
    /// </summary>
    public class JackpotMinigameController : ControllerWithResultBase<JackpotMinigameResult>
    {
        private readonly IJackpotMinigameApi _jackpotMinigameApi;

        public JackpotMinigameController(IJackpotMinigameApi jackpotMinigameApi)
        {
            _jackpotMinigameApi = jackpotMinigameApi;
        }

        /// <summary>The machine the jackpot was won in.</summary>
        public int GameId { get; set; }

        /// <summary>The server's answer to the mini-game's creation.</summary>
        public System.Threading.Tasks.Task<JackpotCreateMinigameResponse> MinigameResponseTask { get; set; }

        protected override async void OnStart()
        {
            double coins = 0;
            try
            {
                var created = await MinigameResponseTask;
                if (IsControllerAlive && created?.mini_game != null)
                {
                    var played = await _jackpotMinigameApi.PlayMinigame(created.mini_game_id, created.mini_game.version);
                    coins = played?.Data?.win_amount ?? 0;
                }
            }
            catch (System.Exception e) when (!(e is System.OperationCanceledException))
            {
                coins = 0;
            }

            if (IsControllerAlive)
                Complete(new JackpotMinigameResult(this, coins, null));
        }
    }
}
