// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreAppliedRespinsInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreAppliedRespinsInfo
    {
        public virtual int respinCount { get; set; }
        public virtual int respinModeId { get; set; }
    }
}
