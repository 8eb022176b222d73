// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto is used here but not held by this program.
// How one reel engine's reels stop: the engine, its anticipator activator and anticipation config, and each reel's stop.
namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class EngineReelsStopAnimationDto
    {
        public virtual global::ReelsEngine.BaseGame.Config.IAnticipationConfig AnticipationConfig { get; set; }
        public virtual global::ReelsEngine.IReelAnimationActivator AnticipatorActivator { get; set; }
        public virtual global::ReelsEngine.ReelEngine ReelEngine { get; set; }
        public virtual int ReelEngineIndex { get; set; }
        public virtual global::System.Collections.Generic.IReadOnlyList<ReelStopAnimationInfo> ReelStopAnimations { get; set; }
    }
}
