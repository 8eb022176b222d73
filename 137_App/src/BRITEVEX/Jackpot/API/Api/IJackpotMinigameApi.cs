// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Api.IJackpotMinigameApi is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Api
{
    public partial interface IJackpotMinigameApi
    {
        global::System.Threading.Tasks.Task<global::BRITEVEX.Jackpot.API.Dto.JackpotCreateMinigameResponse> CreateMinigame(string token);
        global::System.Threading.Tasks.Task PlayMinigame(dynamic mini_game_id, dynamic version);
    }
}
