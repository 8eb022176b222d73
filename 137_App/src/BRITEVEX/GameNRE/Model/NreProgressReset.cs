// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreProgressReset is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreProgressReset
    {
        public virtual int progressResetFrom { get; set; }
        public virtual int progressResetTo { get; set; }
    }
}
