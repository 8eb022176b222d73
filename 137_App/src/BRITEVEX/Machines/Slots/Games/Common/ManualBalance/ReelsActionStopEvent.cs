// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ManualBalance.ReelsActionStopEvent is used here but not held by this program.
// The slot event that hands a spin's reel stops (from its response) to the components (the reels' data builder sends it).

namespace BRITEVEX.Machines.Slots.Games.Common.ManualBalance
{
    public partial class ReelsActionStopEvent : global::Core.Controllers.Infra.Events.IEvent
    {
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStopAnimationDto ReelsStopAnimationDto { get; set; }
    }
}
