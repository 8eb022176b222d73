// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreProgressiveState is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreProgressiveState
    {
        public virtual global::BRITEVEX.GameNRE.Model.NreCheckpoint[] checkpoints { get; set; }
        public virtual double coinsPrizePool { get; set; }
        public virtual int currentProgress { get; set; }
        public virtual int id { get; set; }
        public virtual bool isActive { get; set; }
        public virtual int progressiveSize { get; set; }
    }
}
