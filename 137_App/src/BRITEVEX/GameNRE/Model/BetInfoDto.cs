// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.BetInfoDto is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class BetInfoDto
    {
        public virtual double TotalBet { get; set; }
    }
}
