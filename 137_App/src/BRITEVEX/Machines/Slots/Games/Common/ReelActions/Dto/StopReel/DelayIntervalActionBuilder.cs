// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.DelayIntervalActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class DelayIntervalActionBuilder
    {
        public DelayIntervalActionBuilder() { }
        public DelayIntervalActionBuilder(dynamic accelerationDuration) { }
    }
}
