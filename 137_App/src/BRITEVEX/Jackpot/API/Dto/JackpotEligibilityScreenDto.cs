// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Dto.JackpotEligibilityScreenDto is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class JackpotEligibilityScreenDto
    {
        public virtual double[] bets { get; set; }
    }
}
