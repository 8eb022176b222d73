// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.ReelsActionStartEvent is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class ReelsActionStartEvent
    {
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStartAnimationDto ReelsStartAnimationDto { get; set; }
    }
}
