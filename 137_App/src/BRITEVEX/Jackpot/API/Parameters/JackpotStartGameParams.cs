// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Parameters.JackpotStartGameParams is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Parameters
{
    public partial class JackpotStartGameParams
    {
        public JackpotStartGameParams() { }
        public virtual dynamic JackpotId { get; set; }
        public JackpotStartGameParams(int id, dynamic arg1) { }
        public JackpotStartGameParams(int id, dynamic totalBet, dynamic excluded) { }
        public virtual global::BRITEVEX.Jackpot.API.Dto.JackpotGetMinigameResponse MinigameResponse { get; set; }
        public virtual global::BRITEVEX.Jackpot.API.Model.EligibilityStatus Status { get; set; }
        public virtual dynamic TotalBet { get; set; }
    }
}
