// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ManualBalance.ReelsActionStopEvent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ManualBalance
{
    public partial class ReelsActionStopEvent
    {
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStopAnimationDto ReelsStopAnimationDto { get; set; }
    }
}
