// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreSuperStacks is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreSuperStacks
    {
        public virtual int leadIconId { get; set; }
        public virtual int multiplier { get; set; }
        public virtual int[] positions { get; set; }
    }
}
