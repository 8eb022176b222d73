// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Dto.JackpotCreateMinigameResponse is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class JackpotCreateMinigameResponse
    {
        public virtual dynamic mini_game { get; set; }
        public virtual dynamic mini_game_id { get; set; }
    }
}
