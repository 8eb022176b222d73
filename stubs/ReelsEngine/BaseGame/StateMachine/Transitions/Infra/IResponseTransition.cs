// Stand-in for the reel engine's response transition contract (ReelsEngine.BaseGame.StateMachine.Transitions.Infra.IResponseTransition):
// the responses a transition fires with.

namespace ReelsEngine.BaseGame.StateMachine.Transitions.Infra
{
    public partial interface IResponseTransition<T>
    {
        T CurrentResponse { get; }
        T PreviousResponse { get; }
    }
}
