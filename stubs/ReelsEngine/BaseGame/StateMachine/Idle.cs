// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.Idle is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class Idle
    {
        public static void AddTransition(global::BRITEVEX.Machines.Games.Game498.Slot.GameStateMachine.HappyRedIdleToBeginFreeSpin idleToBeginRespin) { }
    }
}
