// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreDelayedFreeSpinsInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreDelayedFreeSpinsInfo
    {
        public virtual int freeSpinCount { get; set; }
        public virtual int freeSpinModeId { get; set; }
        public virtual double initialFreeSpinWinAmount { get; set; }
    }
}
