// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreJackPotInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreJackPotInfo
    {
        public virtual double coins { get; set; }
        public virtual int position { get; set; }
    }
}
