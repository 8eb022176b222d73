// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.BonusPrize is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class BonusPrize
    {
        public virtual string type { get; set; }
        public virtual double value { get; set; }
    }
}
