// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.Transitions.Infra.IResponseTransition is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine.Transitions.Infra
{
    public partial interface IResponseTransition<T>
    {
    }
}
