// Stand-in for the reel engine's request transition (ReelsEngine.BaseGame.StateMachine.MakeRequestTransition<T>): the transition
// into a request state (a MakeRequest) whose response the spin requestor gives; the game thread environment it would
// ask on is kept only.
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class MakeRequestTransition<T> : ResponseTransition<T>
    {
        public MakeRequestTransition(BaseState requestState, ISpinRequestor<T> spinRequestor, object gameThreadEnvironment, ResponseHolder<T> responseHolder)
            : base(requestState, responseHolder)
        {
            SpinRequestor = spinRequestor;
            GameThreadEnvironment = gameThreadEnvironment;
        }

        public ISpinRequestor<T> SpinRequestor { get; }

        public object GameThreadEnvironment { get; }
    }
}
