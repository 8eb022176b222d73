// Stand-in written from the program's callers: BRITEVEX.Machines.Renvatra.Actions.JackpotDestinyProgressiveModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Renvatra.Actions
{
    public partial class JackpotDestinyProgressiveModelDto
    {
        public virtual global::System.Collections.Generic.IReadOnlyList<int> AnimatedProgressiveItemsIds { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo[] BreakingTiles { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo[] BrokenTiles { get; set; }
        public virtual bool ProgressiveCompleted { get; set; }
        public virtual int[] RestoredProgressiveItemsIds { get; set; }
    }
}
