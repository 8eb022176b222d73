// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelAccelerationIntervalActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class ReelAccelerationIntervalActionBuilder
    {
        public ReelAccelerationIntervalActionBuilder() { }
        public ReelAccelerationIntervalActionBuilder(dynamic reelEngine, dynamic reelNumber, dynamic reelSpeed, dynamic accelerateTime) { }
    }
}
