// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreTotalBets is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreTotalBets
    {
        public virtual long[] availableTotalBets { get; set; }
        public virtual bool higherMaxBet { get; set; }
    }
}
