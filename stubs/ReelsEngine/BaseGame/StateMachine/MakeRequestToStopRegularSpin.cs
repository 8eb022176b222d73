// Stand-in for the reel engine's game state machine transition ReelsEngine.BaseGame.StateMachine.MakeRequestToStopRegularSpin: a response transition
// of the slot's game state machine (its animation is set from the response it fires on).
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class MakeRequestToStopRegularSpin<T> : ResponseTransition<T>
    {
        public MakeRequestToStopRegularSpin() : base(null, null) { }
        public MakeRequestToStopRegularSpin(BaseState targetState, ResponseHolder<T> responseHolder) : base(targetState, responseHolder) { }
        // A plain spin's response after a regular spin (free spins were not running).
        protected override bool ResponseEventTest(ResponseEvent<T> re) => SpinResponseTests.IsPlain(re.Response) && SpinResponseTests.FreeSpins(PreviousResponse) == 0;
    }
}
