// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.EngineReelsStartAnimationDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel
{
    public partial class EngineReelsStartAnimationDto
    {
        public virtual dynamic AnticipationConfig { get; set; }
        public virtual dynamic AnticipatorActivator { get; set; }
        public virtual dynamic ReelEngineIndex { get; set; }
    }
}
