// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.StopReelIntervalActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class StopReelIntervalActionBuilder
    {
        public StopReelIntervalActionBuilder() { }
        public StopReelIntervalActionBuilder(dynamic reelEngine, dynamic reelNumber, dynamic reelIcons) { }
    }
}
