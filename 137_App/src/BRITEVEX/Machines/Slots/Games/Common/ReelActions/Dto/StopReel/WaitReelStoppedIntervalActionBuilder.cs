// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.WaitReelStoppedIntervalActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class WaitReelStoppedIntervalActionBuilder
    {
        public WaitReelStoppedIntervalActionBuilder() { }
        public WaitReelStoppedIntervalActionBuilder(dynamic reelEngine, dynamic reelNumber) { }
    }
}
