// Stand-in for the reel engine's game state machine transition ReelsEngine.BaseGame.StateMachine.MakeRequestToStopFreeSpin: a response transition
// of the slot's game state machine (its animation is set from the response it fires on).
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class MakeRequestToStopFreeSpin<T> : ResponseTransition<T>
    {
        public MakeRequestToStopFreeSpin() : base(null, null) { }
        public MakeRequestToStopFreeSpin(BaseState targetState, ResponseHolder<T> responseHolder) : base(targetState, responseHolder) { }
        // A plain spin's response while free spins (not gift spins) were running.
        protected override bool ResponseEventTest(ResponseEvent<T> re) =>
            SpinResponseTests.IsPlain(re.Response) && SpinResponseTests.FreeSpins(PreviousResponse) > 0 && !SpinResponseTests.IsGift(PreviousResponse);
    }
}
