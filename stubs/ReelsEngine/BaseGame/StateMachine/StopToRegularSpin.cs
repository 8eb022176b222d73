// Stand-in for the reel engine's game state machine transition ReelsEngine.BaseGame.StateMachine.StopToRegularSpin: a response transition
// of the slot's game state machine (its animation is set from the response it fires on).
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class StopToRegularSpin<T> : ResponseTransition<T>
    {
        public StopToRegularSpin() : base(null, null) { }
        public StopToRegularSpin(BaseState targetState, ResponseHolder<T> responseHolder) : base(targetState, responseHolder) { }
        // A plain spin's response with no free spins left or running before it.
        protected override bool ResponseEventTest(ResponseEvent<T> re) =>
            SpinResponseTests.IsPlain(re.Response) && SpinResponseTests.FreeSpins(re.Response) == 0 && SpinResponseTests.FreeSpins(PreviousResponse) == 0;
    }
}
