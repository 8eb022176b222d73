// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.StopToEndGiftFreeSpin is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class StopToEndGiftFreeSpin<T>
    {
    }
}
