// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.ResponseHolder is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class ResponseHolder
    {
    }
}
