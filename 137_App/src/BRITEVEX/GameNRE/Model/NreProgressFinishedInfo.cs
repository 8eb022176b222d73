// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreProgressFinishedInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreProgressFinishedInfo
    {
        public virtual dynamic progress { get; set; }
    }
}
