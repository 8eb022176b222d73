// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Parameters.ChangeTotalBetParams is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Parameters
{
    public partial class ChangeTotalBetParams
    {
        public virtual double Bet { get; set; }
        public virtual bool DecreaseLine { get; set; }
        public virtual bool HigherOrEqual { get; set; }
    }
}
