// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreScatterBucksReelInfos is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreScatterBucksReelInfos
    {
        public virtual int iconId { get; set; }
        public virtual double[] multipliers { get; set; }
        public virtual int[] multipliersTypes { get; set; }
        public virtual int reelId { get; set; }
    }
}
