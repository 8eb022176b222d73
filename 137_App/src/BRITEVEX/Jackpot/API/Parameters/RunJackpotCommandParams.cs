// Written from the program's callers: BRITEVEX.Jackpot.API.Parameters.RunJackpotCommandParams, the jackpot mini-game to run: the machine
// it was won in and the server's answer to its creation (the task the jackpot starter is given; none for a mini-game to restore).

namespace BRITEVEX.Jackpot.API.Parameters
{
    public partial class RunJackpotCommandParams
    {
        public RunJackpotCommandParams() { }
        public virtual int GameId { get; set; }
        public virtual global::System.Threading.Tasks.Task<global::BRITEVEX.Jackpot.API.Dto.JackpotCreateMinigameResponse> Response { get; set; }
        public RunJackpotCommandParams(int machine_id, dynamic minigameResponse)
        {
            GameId = machine_id;
            Response = minigameResponse as global::System.Threading.Tasks.Task<global::BRITEVEX.Jackpot.API.Dto.JackpotCreateMinigameResponse>;
        }
    }
}
