// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreJackpotBetRanges is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreJackpotBetRanges
    {
        public virtual double from { get; set; }
        public virtual string name { get; set; }
        public virtual double to { get; set; }
    }
}
