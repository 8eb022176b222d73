// Written from the program's callers: BRITEVEX.Jackpot.API.Dto.JackpotGetMinigameResponse, a jackpot mini-game the server holds for the
// player to restore: on which machine and at which total bet it was won, and whether it has expired.

namespace BRITEVEX.Jackpot.API.Dto
{
    public class JackpotGetMinigameResponse
    {
        public virtual int machine_id { get; set; }
        public virtual double total_bet { get; set; }
        public virtual bool expired { get; set; }
    }
}
