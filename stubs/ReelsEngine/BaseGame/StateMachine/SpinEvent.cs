// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.SpinEvent is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class SpinEvent
    {
    }
}
