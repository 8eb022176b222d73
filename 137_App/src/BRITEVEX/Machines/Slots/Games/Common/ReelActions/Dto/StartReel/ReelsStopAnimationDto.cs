// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStopAnimationDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel
{
    public partial class ReelsStopAnimationDto
    {
        public ReelsStopAnimationDto() { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto GetEngineReelsStopAnimationDto(dynamic arg0) => default;
        public ReelsStopAnimationDto(dynamic arg0) { }
    }
}
