// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelStartAnimationInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel
{
    public partial class ReelStartAnimationInfo
    {
        public virtual dynamic Reel { get; set; }
    }
}
