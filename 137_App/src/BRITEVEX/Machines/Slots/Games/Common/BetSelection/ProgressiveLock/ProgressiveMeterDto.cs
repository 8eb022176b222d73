// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock.ProgressiveMeterDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock
{
    public partial class ProgressiveMeterDto
    {
        public virtual float CurrentProgress { get; set; }
        public virtual int FinalProgress { get; set; }
        public virtual float PreviousProgress { get; set; }
        public virtual float PreviousProgressSize { get; set; }
        public virtual float ProgressSize { get; set; }
    }
}
