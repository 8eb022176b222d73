// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStartAnimationDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel
{
    public partial class ReelsStartAnimationDto
    {
        public ReelsStartAnimationDto() { }
        public virtual dynamic EngineReelsStartAnimationDtos { get; set; }
        public virtual dynamic GetEngineReelsStartAnimationDto(int index) => default;
        public ReelsStartAnimationDto(dynamic arg0) { }
    }
}
