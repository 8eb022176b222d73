// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NrePersonalJackpotWon is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NrePersonalJackpotWon
    {
        public virtual global::BRITEVEX.GameNRE.Model.NreGoodsItem[] goods { get; set; }
        public virtual string jackpotType { get; set; }
    }
}
