// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.Data.PrizeItem is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model.Data
{
    public partial class PrizeItem
    {
        public virtual int Id { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.Data.PrizeWin[] PrizeWins { get; set; }
    }
}
