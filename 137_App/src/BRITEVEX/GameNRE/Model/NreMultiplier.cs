// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreMultiplier is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreMultiplier
    {
        public virtual int position { get; set; }
        public virtual int value { get; set; }
    }
}
