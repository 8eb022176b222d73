// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreUpgradeWinInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreUpgradeWinInfo
    {
        public virtual int fromIcon { get; set; }
        public virtual int position { get; set; }
        public virtual int toIcon { get; set; }
    }
}
