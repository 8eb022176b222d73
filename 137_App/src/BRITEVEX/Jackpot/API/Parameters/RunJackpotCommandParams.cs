// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Parameters.RunJackpotCommandParams is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Parameters
{
    public partial class RunJackpotCommandParams
    {
        public RunJackpotCommandParams() { }
        public virtual int GameId { get; set; }
        public virtual global::System.Threading.Tasks.Task<global::BRITEVEX.Jackpot.API.Dto.JackpotCreateMinigameResponse> Response { get; set; }
        public RunJackpotCommandParams(int machine_id, dynamic minigameResponse) { }
    }
}
