// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.Transitions.BonusToIdle is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine.Transitions
{
    public partial class BonusToIdle<T>
    {
    }
}
