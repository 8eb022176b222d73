// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.FreeSpin is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin
{
    public partial class FreeSpin
    {
        public static void AddTransition(dynamic freeSpinsToBeginRespin) { }
    }
}
