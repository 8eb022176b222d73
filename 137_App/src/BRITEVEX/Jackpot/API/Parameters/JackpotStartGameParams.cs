// Written from the program's callers: BRITEVEX.Jackpot.API.Parameters.JackpotStartGameParams, the jackpots' answer to a slot's
// eligibility request: the jackpot played for (-1 for none), the bet chosen (none when not chosen) and the player's status.

namespace BRITEVEX.Jackpot.API.Parameters
{
    public partial class JackpotStartGameParams
    {
        public JackpotStartGameParams() { }
        public virtual dynamic JackpotId { get; set; }
        public JackpotStartGameParams(int id, dynamic arg1)
        {
            JackpotId = id;
            TotalBet = arg1;
        }
        public JackpotStartGameParams(int id, dynamic totalBet, dynamic excluded) : this(id, (object)totalBet)
        {
            Status = excluded;
        }
        public virtual global::BRITEVEX.Jackpot.API.Dto.JackpotGetMinigameResponse MinigameResponse { get; set; }
        public virtual global::BRITEVEX.Jackpot.API.Model.EligibilityStatus Status { get; set; }
        public virtual dynamic TotalBet { get; set; }
    }
}
