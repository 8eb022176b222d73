// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.ReelsActionStartEvent is used here but not held by this program.
// The slot event that hands a spin's reel starts to the components (the reels' data builder sends it).

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class ReelsActionStartEvent : global::Core.Controllers.Infra.Events.IEvent
    {
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStartAnimationDto ReelsStartAnimationDto { get; set; }
    }
}
