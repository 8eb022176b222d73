// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.EngineReelsStartAnimationDto is used here but not held by this program.
// How one reel engine's reels start: the engine (whose stop the spin waits for) and its index.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel
{
    public partial class EngineReelsStartAnimationDto
    {
        public virtual dynamic AnticipationConfig { get; set; }
        public virtual dynamic AnticipatorActivator { get; set; }
        public virtual dynamic ReelEngineIndex { get; set; }
        public virtual global::ReelsEngine.ReelEngine ReelEngine { get; set; }
    }
}
