// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Dto.JackpotGetMinigameResponse is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class JackpotGetMinigameResponse
    {
        public virtual dynamic machine_id { get; set; }
        public virtual dynamic total_bet { get; set; }
    }
}
