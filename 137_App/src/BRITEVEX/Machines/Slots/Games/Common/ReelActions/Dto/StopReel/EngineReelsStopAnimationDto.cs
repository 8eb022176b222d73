// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class EngineReelsStopAnimationDto
    {
        public virtual dynamic AnticipationConfig { get; set; }
        public virtual dynamic AnticipatorActivator { get; set; }
        public virtual dynamic ReelEngine { get; set; }
        public virtual int ReelEngineIndex { get; set; }
        public virtual global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> ReelStopAnimations { get; set; }
    }
}
