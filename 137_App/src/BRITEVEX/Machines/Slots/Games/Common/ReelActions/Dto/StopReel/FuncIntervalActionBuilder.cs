// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.FuncIntervalActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class FuncIntervalActionBuilder
    {
        public FuncIntervalActionBuilder() { }
        public FuncIntervalActionBuilder(global::System.Action arg0) { }
    }
}
