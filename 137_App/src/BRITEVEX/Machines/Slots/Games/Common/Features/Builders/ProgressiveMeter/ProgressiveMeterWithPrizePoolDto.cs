// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ProgressiveMeter.ProgressiveMeterWithPrizePoolDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ProgressiveMeter
{
    public partial class ProgressiveMeterWithPrizePoolDto
    {
        public virtual double CurrentPrizePool { get; set; }
        public virtual dynamic CurrentProgress { get; set; }
        public virtual double PreviousPrizePool { get; set; }
        public virtual dynamic PreviousProgress { get; set; }
        public virtual dynamic PreviousProgressSize { get; set; }
        public virtual float ProgressMoveDuration { get; set; }
        public virtual dynamic ProgressSize { get; set; }
    }
}
