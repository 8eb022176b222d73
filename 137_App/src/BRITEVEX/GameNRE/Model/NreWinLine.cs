// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreWinLine is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreWinLine
    {
        public virtual dynamic bonus { get; set; }
        public virtual dynamic icons { get; set; }
        public virtual int lineId { get; set; }
        public virtual bool scatter { get; set; }
        public virtual dynamic scatterBucksMultiplier { get; set; }
        public virtual dynamic winAmount { get; set; }
    }
}
